using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;
using dalridex.Abbreviations;
using galvaTec;
using Xunit;

// App, its view model and the web client are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galvaTec.Tests
{
    public class AppTests
    {
        public static App Start()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return app;
        }

        static void Define(params string[] terms)
        {
            results result = new results();
            foreach (string term in terms)
            {
                // Each definition gets a new Guid, so when the deactivation test compares saved
                // and restored items, a file left by an earlier run cannot match by chance.
                result.Items.Add(new resultsResult { term = term, definition = term + " " + Guid.NewGuid() });
            }
            App.AbbreviationsAPI.Defined(App.AbbreviationsAPI, result);
        }

        static IEnumerable<FrameworkElement> All(FrameworkElement element)
        {
            return new[] { element }.Concat(element.Children.SelectMany(All));
        }

        [Fact]
        public void TappingAResultShowsItsDetails()
        {
            App app = Start();
            MainPage main = (MainPage)app.RootFrame.Content;
            Define("run", "walk");
            ListBox list = (ListBox)main.FindName("FirstListBox");
            list.SelectedIndex = 1;

            DetailsPage details = Assert.IsType<DetailsPage>(app.RootFrame.Content);
            Assert.Same(App.ViewModel.Items[1], details.DataContext);
            Assert.Equal(-1, list.SelectedIndex);
            app.RootFrame.GoBack();
            Assert.Same(main, app.RootFrame.Content);
        }

        [Fact]
        public void SendFeedbackComposesTheEmail()
        {
            StringWriter screen = new StringWriter();
            Console.SetOut(screen);
            All(Start().RootFrame.Content).OfType<TextBlock>().Single(t => t.Text == "send feedback").Tap();

            Assert.Contains("To: feedback@mail.example; Subject: dalridex Dictionary v1.2.0.1", screen.ToString());
        }

        [Fact]
        public void DeactivationSavesTheResultsForTheNextActivation()
        {
            StringWriter analytics = new StringWriter();
            Console.SetError(analytics);
            Start();
            Define("run", "walk");
            PhoneApplicationService.Current.Deactivate();

            Assert.Contains("mtiks: Stop", analytics.ToString());

            MainViewModel restored = new MainViewModel();
            List<string> changed = new List<string>();
            restored.PropertyChanged += (o, e) => changed.Add(e.PropertyName);
            restored.LoadData(FromIso: true);
            Assert.Contains("Items", changed);
            Assert.Equal(App.ViewModel.Items.Select(i => i.Term + i.Definition), restored.Items.Select(i => i.Term + i.Definition));
        }
    }
}
