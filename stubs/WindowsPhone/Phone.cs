// Stand-in for Microsoft.Phone (frame, page, application service, tasks) and the Silverlight toolkit's PerformanceProgressBar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event NavigationEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        public PhoneApplicationPage Content { get; private set; }

        public bool CanGoBack
        {
            get { return this.backStack.Count > 0; }
        }

        // Makes the page whose XAML has the uri's path, with the uri's query as its QueryString.
        public bool Navigate(Uri source)
        {
            // The whole navigation, with OnNavigatedTo, Loaded and Navigated, runs inside this
            // call, where in Silverlight Navigate only starts it and those come later.
            string[] parts = source.OriginalString.TrimStart('/').Split('?');
            Assembly assembly = Application.Current.GetType().Assembly;
            Stream stream = assembly.GetManifestResourceStream(parts[0]);
            if (stream == null)
            {
                if (this.NavigationFailed != null)
                {
                    this.NavigationFailed(this, new NavigationFailedEventArgs());
                }
                return false;
            }
            XElement xaml = XElement.Load(stream);
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType((string)xaml.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"))));
            page.NavigationContext = new NavigationContext { QueryString = new Dictionary<string, string>() };
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] nameValue = pair.Split('=');
                page.NavigationContext.QueryString[Uri.UnescapeDataString(nameValue[0])] = Uri.UnescapeDataString(nameValue[1]);
            }
            if (this.Content != null)
            {
                this.backStack.Push(this.Content);
            }
            this.Show(page);
            return true;
        }

        public void GoBack()
        {
            this.Show(this.backStack.Pop());
        }

        private void Show(PhoneApplicationPage page)
        {
            this.Content = page;
            page.NavigationService = new NavigationService { Frame = this };
            page.OnNavigatedTo(new NavigationEventArgs());
            page.RaiseLoaded();
            if (this.Navigated != null)
            {
                this.Navigated(this, new NavigationEventArgs());
            }
        }
    }

    /// <summary>
    /// Has none of the toolkit bar's properties, such as IsIndeterminate, and shows nothing.
    /// </summary>
    public class PerformanceProgressBar : FrameworkElement
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    // Made from App.xaml; the phone raises its events through Launch, Activate, Deactivate and Close.
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }

        public PhoneApplicationService()
        {
            Current = this;
        }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        public void Launch()
        {
            this.Launching(this, new LaunchingEventArgs());
        }

        public void Activate()
        {
            this.Activated(this, new ActivatedEventArgs());
        }

        public void Deactivate()
        {
            this.Deactivated(this, new DeactivatedEventArgs());
        }

        public void Close()
        {
            this.Closing(this, new ClosingEventArgs());
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public void Show()
        {
            // Prints a line instead of opening the phone's email composer.
            Console.WriteLine("[email] To: " + this.To + "; Subject: " + this.Subject);
        }
    }
}
