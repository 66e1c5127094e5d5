// Stand-in for the phone: starts galvaTec, is its UI thread, delivers typed input and life-cycle events, and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using galvaTec;

namespace PhoneHost
{
    // The UI thread's queue; it counts the operations (such as a WebClient's download) whose completion is still to come.
    class UiThread : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int pending;

        public override void Post(SendOrPostCallback d, object state)
        {
            this.queue.Add(() => d(state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref this.pending);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref this.pending);
            this.queue.Add(() => { }); // wakes Run to see that no more is to come
        }

        /// <summary>
        /// Unlike a phone's UI thread, which runs for as long as the app does, Run returns once the
        /// queue is empty and no counted operation is still to complete, so the host can print the
        /// screen between inputs.
        /// </summary>
        public void Run()
        {
            while (this.pending > 0 || this.queue.Count > 0)
            {
                this.queue.Take()();
            }
        }
    }

    class Program
    {
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        static void Main(string[] args)
        {
            UiThread ui = new UiThread();
            SynchronizationContext.SetSynchronizationContext(ui);
            App app = new App();
            PhoneApplicationService service = PhoneApplicationService.Current;
            if (args.Contains("--activated"))
            {
                service.Activate();
            }
            else
            {
                service.Launch();
            }
            XElement manifest = XElement.Load(typeof(App).Assembly.GetManifestResourceStream("Properties/WMAppManifest.xml"));
            app.RootFrame.Navigate(new Uri("/" + (string)manifest.Descendants("DefaultTask").First().Attribute("NavigationPage"), UriKind.Relative));
            ui.Run();
            Print(app.RootFrame.Content, null);
            string line;
            while ((line = Console.ReadLine()) != null && !(line == ":back" && !app.RootFrame.CanGoBack))
            {
                PhoneApplicationPage page = app.RootFrame.Content;
                int index;
                if (line == ":start")
                {
                    service.Deactivate();
                    return;
                }
                else if (line == ":back")
                {
                    app.RootFrame.GoBack();
                }
                else if (line.StartsWith(":tap ") && int.TryParse(line.Substring(5), out index))
                {
                    ListBox list = All(page).OfType<ListBox>().First();
                    if (index >= 0 && index < ((IEnumerable)Bound(list.Xaml, "ItemsSource", list.DataContext ?? page.DataContext)).Cast<object>().Count())
                    {
                        list.SelectedIndex = index;
                    }
                }
                else if (line.StartsWith(":tap "))
                {
                    foreach (TextBlock text in All(page).OfType<TextBlock>().Where(t => t.Text == line.Substring(5)))
                    {
                        text.Tap();
                    }
                }
                else
                {
                    TextBox search = All(page).OfType<TextBox>().First();
                    search.Text = line;
                    search.Press(Key.Enter);
                }
                ui.Run();
                Print(app.RootFrame.Content, null);
            }
            service.Close();
        }

        static IEnumerable<FrameworkElement> All(FrameworkElement element)
        {
            return new[] { element }.Concat(element.Children.SelectMany(All));
        }

        // A value as the XAML sets it: {Binding X} reads X from the data context.
        static object Bound(XElement xaml, string property, object context)
        {
            string value = (string)xaml.Attribute(property);
            if (value == null || !value.StartsWith("{Binding "))
            {
                return value;
            }
            // Everything after "{Binding " up to the closing brace is taken as one property name,
            // where Silverlight also accepts a dotted path or settings such as Converter.
            return context.GetType().GetProperty(value.Substring(9).TrimEnd('}')).GetValue(context);
        }

        // Prints the text that the element and what it holds show, the list's items through its ItemTemplate.
        static void Print(FrameworkElement element, object context)
        {
            context = element.DataContext ?? context;
            if (element is PhoneApplicationPage)
            {
                Console.WriteLine("--- " + element.GetType().Name);
            }
            if (element is TextBlock)
            {
                Console.WriteLine(((TextBlock)element).Text ?? Bound(element.Xaml, "Text", context));
            }
            if (element is ListBox)
            {
                int index = 0;
                foreach (object item in (IEnumerable)Bound(element.Xaml, "ItemsSource", context))
                {
                    string mark = "[" + index++ + "] ";
                    foreach (XElement text in element.Xaml.Descendants(Presentation + "TextBlock"))
                    {
                        Console.WriteLine(mark + Bound(text, "Text", item));
                        mark = "    ";
                    }
                }
            }
            foreach (FrameworkElement child in element.Children)
            {
                Print(child, context);
            }
        }
    }
}
