#!/usr/bin/env bash
# Starts the abbreviations.com stand-in on a loopback port (PORT, 5081 by default), then the phone stand-in with http_proxy pointing at it.
set -e
cd "$(dirname "$0")"
port=${PORT:-5081}
for project in ../AbbreviationsServer .; do
    dotnet build "$project" -nologo -v q >&2
done
dotnet ../AbbreviationsServer/bin/Debug/net10.0/AbbreviationsServer.dll --urls "http://127.0.0.1:$port" >/dev/null &
trap 'kill $!' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet bin/Debug/net10.0/PhoneHost.dll "$@"
