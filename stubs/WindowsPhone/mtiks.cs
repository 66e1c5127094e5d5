// Stand-in for the mtiks analytics SDK: prints one line a call on standard error and sends nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace com.mtiks.winmobile
{
    public class mtiks
    {
        public static readonly mtiks Instance = new mtiks();

        public void Start(string appId, Assembly assembly)
        {
            Console.Error.WriteLine("mtiks: Start " + appId + " " + assembly.GetName().Name);
        }

        public void Stop()
        {
            Console.Error.WriteLine("mtiks: Stop");
        }

        public void postEventAttributes(string eventName, Dictionary<string, string> attributes)
        {
            Console.Error.WriteLine("mtiks: " + eventName + " " + string.Join(", ", attributes));
        }
    }
}
