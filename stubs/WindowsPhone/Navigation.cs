// Stand-in for Silverlight's navigation (System.Windows.Navigation) as the phone's frame uses it.
using System;
using System.Collections.Generic;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public delegate void NavigationEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    /// <summary>
    /// Carries no Uri or Content, unlike Silverlight's NavigationEventArgs.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; internal set; }
    }

    public class NavigationService
    {
        internal PhoneApplicationFrame Frame;

        public bool Navigate(Uri source)
        {
            return this.Frame.Navigate(source);
        }
    }
}
