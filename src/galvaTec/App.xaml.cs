using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Reflection;

namespace galvaTec
{
    public partial class App : Application
    {
        /// <summary>
        /// Shared by every page. MainPage binds its loading indicator to this instance, so it must
        /// stay one static object.
        /// </summary>
        public static dalridex.Abbreviations.Abbreviations AbbreviationsAPI = new dalridex.Abbreviations.Abbreviations("YOUR_ABBREVIATIONS_TOKEN");

        private static MainViewModel viewModel = null;

        /// <summary>
        /// Created on first access, so pages and lifecycle handlers all share one view model.
        /// </summary>
        public static MainViewModel ViewModel
        {
            get
            {
                if (viewModel == null)
                    viewModel = new MainViewModel();

                return viewModel;
            }
        }

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            UnhandledException += Application_UnhandledException;

            // The frame rate counter is shown only while a debugger is attached.
            if (Debugger.IsAttached)
            { Application.Current.Host.Settings.EnableFrameRateCounter = true; }

            InitializeComponent();

            InitializePhoneApplication();
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            com.mtiks.winmobile.mtiks.Instance.Start("YOUR_MTIKS_APP_ID", Assembly.GetExecutingAssembly());
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Activation does not pass through Launching, so tracking is started here too.
            // Deactivated and Closing stop it, keeping Start and Stop paired.
            com.mtiks.winmobile.mtiks.Instance.Start("YOUR_MTIKS_APP_ID", Assembly.GetExecutingAssembly());
            // A view model that survived in memory still reports IsDataLoaded, so it is not
            // reloaded. Otherwise data comes back with FromIso set.
            if (!ViewModel.IsDataLoaded)
            {
                ViewModel.LoadData(FromIso: true);
            }
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            com.mtiks.winmobile.mtiks.Instance.Stop();
            // Saving on deactivation is what lets Activated restore the data through
            // LoadData(FromIso: true). Closing saves nothing.
            ViewModel.Save();
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            com.mtiks.winmobile.mtiks.Instance.Stop();
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // This only breaks into the debugger. The exception is never marked handled.
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // The constructor is the only caller shown, and this flag makes further calls no-ops.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // The handler detaches itself after the first navigation, so RootVisual is set once.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
