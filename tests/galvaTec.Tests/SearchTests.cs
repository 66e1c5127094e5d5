using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using galvaTec;
using Xunit;

namespace galvaTec.Tests
{
    // The abbreviations.com stand-in, started on a free loopback port.
    public class Server : IDisposable
    {
        public readonly string Url = "http://127.0.0.1:" + FreePort();
        private readonly Process process;

        public Server()
        {
            this.process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "AbbreviationsServer.dll") + " --urls " + this.Url) { RedirectStandardOutput = true });
            // Reads the server's output until ASP.NET Core's startup line says it is listening, so
            // no test sends a request before the port is open.
            while (!this.process.StandardOutput.ReadLine().Contains("Now listening"))
            {
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once, so nothing
            // listens there until the caller binds it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            this.process.Kill();
        }
    }

    public class SearchTests : IClassFixture<Server>
    {
        private readonly Server server;

        public SearchTests(Server server)
        {
            this.server = server;
        }

        // Types the word and presses Enter; gives back each value that Downloading took.
        static List<bool> Search(string proxy, string word)
        {
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            MainPage page = (MainPage)AppTests.Start().RootFrame.Content;
            List<bool> downloading = new List<bool>();
            ManualResetEventSlim done = new ManualResetEventSlim();
            PropertyChangedEventHandler changed = (sender, e) =>
            {
                downloading.Add(App.AbbreviationsAPI.Downloading);
                if (!App.AbbreviationsAPI.Downloading)
                {
                    done.Set();
                }
            };
            // AbbreviationsAPI is static, so the handler is removed at the end; otherwise later
            // searches would also add to this list and set this event.
            App.AbbreviationsAPI.PropertyChanged += changed;
            TextBox search = (TextBox)page.FindName("tbSearch");
            search.Text = word;
            search.Press(Key.Enter);
            Assert.True(done.Wait(20000));
            App.AbbreviationsAPI.PropertyChanged -= changed;
            return downloading;
        }

        [Fact]
        public void EnterListsTheWordsResultsWhileTheLoadingBarRuns()
        {
            // Exactly two property changes: Downloading goes true when the search starts and false
            // when the answer is in.
            Assert.Equal(new[] { true, false }, Search(this.server.Url, "Run"));

            Assert.Equal(new[]
            {
                "run|noun|a score in baseball made by a runner touching all four bases safely|the Yankees scored 3 runs in the bottom of the 9th",
                "run|verb|move fast by using one's feet, with one foot off the ground at any given time|Don't run--you'll be out of breath",
            }, App.ViewModel.Items.Select(i => i.Term + "|" + i.PartOfSpeech + "|" + i.Definition + "|" + i.Example));
            PerformanceProgressBar loading = (PerformanceProgressBar)((App)App.Current).RootFrame.Content.FindName("pbLoading");
            Assert.Same(App.AbbreviationsAPI, loading.DataContext);
            // Nothing evaluates bindings here, so the link between the loading bar and Downloading
            // is checked in the bar's XAML text.
            Assert.Equal("{Binding Downloading}", (string)loading.Xaml.Attribute("IsIndeterminate"));
        }

        [Fact]
        public void AWordWithNoResultsShowsNoResultsFound()
        {
            Search(this.server.Url, "zzyzx");

            ItemViewModel item = Assert.Single(App.ViewModel.Items);
            Assert.Equal("no results found", item.Term);
            Assert.Equal("try a different term", item.Definition);
        }

        [Fact]
        public void NothingAnsweringShowsTheErrorItem()
        {
            // A freshly freed port has nothing listening, so connecting through that proxy fails.
            Search("http://127.0.0.1:" + Server.FreePort(), "run");

            ItemViewModel item = Assert.Single(App.ViewModel.Items);
            Assert.Equal("Error", item.Term);
            Assert.StartsWith("Failed to connect, or failed to parse.", item.Definition);
        }

        [Fact]
        public void ThePhoneStartsTheAppAndWithoutANetworkSaysSo()
        {
            // unshare -n runs the host in a new network namespace with no connection out; the one
            // typed line is a search, and closing input ends the host's loop.
            ProcessStartInfo start = new ProcessStartInfo("unshare", "-n dotnet " + Path.Combine(AppContext.BaseDirectory, "PhoneHost.dll"));
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            Process phone = Process.Start(start);
            phone.StandardInput.WriteLine("run");
            phone.StandardInput.Close();
            string screen = phone.StandardOutput.ReadToEnd();

            Assert.StartsWith("--- MainPage" + Environment.NewLine + "send feedback" + Environment.NewLine + "1.2.0.1", screen);
            Assert.Contains("[message] No network connection found, dalridex Dictionary needs an internet connection to search for results", screen);
        }
    }
}
