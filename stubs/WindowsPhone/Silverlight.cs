// Stand-in for Silverlight for Windows Phone: loads the app's XAML and raises its events; draws and binds nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
            this.Host = new SilverlightHost();
        }

        public SilverlightHost Host { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        /// <summary>
        /// Nothing here raises UnhandledException, where Silverlight raises it for exceptions the
        /// app does not catch.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/") + 11);
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(path))
            {
                Load(component, component, XElement.Load(stream));
            }
        }

        static void Load(object component, object target, XElement xaml)
        {
            FrameworkElement element = target as FrameworkElement;
            if (element != null)
            {
                element.Xaml = xaml;
            }
            foreach (XAttribute attribute in xaml.Attributes())
            {
                string name = attribute.Name.LocalName;
                EventInfo e = target.GetType().GetEvent(name);
                PropertyInfo p = target.GetType().GetProperty(name);
                if (name == "Name" && component is FrameworkElement)
                {
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                }
                else if (attribute.IsNamespaceDeclaration || attribute.Value.StartsWith("{"))
                {
                }
                else if (e != null)
                {
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, attribute.Value));
                }
                else if (p != null && p.PropertyType == typeof(string))
                {
                    p.SetValue(target, attribute.Value);
                }
            }
            // The content of a property element such as Application.ApplicationLifetimeObjects belongs to its owner.
            foreach (XElement child in xaml.Elements().SelectMany(c => c.Name.LocalName.Contains(".") ? c.Elements() : new[] { c }))
            {
                string ns = child.Name.NamespaceName.StartsWith("clr-namespace:") ? child.Name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
                Type type = typeof(Application).Assembly.GetType(ns + "." + child.Name.LocalName);
                // An element type missing from this assembly is skipped with everything it holds,
                // where Silverlight's parser throws a XamlParseException.
                if (type != null)
                {
                    object created = Activator.CreateInstance(type);
                    Load(component, created, child);
                    if (element != null && created is FrameworkElement)
                    {
                        element.Children.Add((FrameworkElement)created);
                    }
                }
            }
        }
    }

    public class FrameworkElement
    {
        internal Dictionary<string, object> Names = new Dictionary<string, object>();

        // The markup the element was made from and the elements made from what it holds, for the phone stand-in to show.
        public XElement Xaml { get; internal set; }

        public readonly List<FrameworkElement> Children = new List<FrameworkElement>();

        /// <summary>
        /// Gives only a value set on this element, where Silverlight also hands a parent's
        /// DataContext down to its children.
        /// </summary>
        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;

        public event MouseButtonEventHandler MouseLeftButtonUp;

        public object FindName(string name)
        {
            object found;
            this.Names.TryGetValue(name, out found);
            return found;
        }

        /// <summary>
        /// Moves no focus and always reports success.
        /// </summary>
        public bool Focus()
        {
            return true;
        }

        public void Tap()
        {
            if (this.MouseLeftButtonUp != null)
            {
                this.MouseLeftButtonUp(this, new MouseButtonEventArgs());
            }
        }

        internal void RaiseLoaded()
        {
            if (this.Loaded != null)
            {
                this.Loaded(this, new RoutedEventArgs());
            }
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Prints the text instead of showing a dialog, and returns nothing where Silverlight
        /// returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[message] " + messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public readonly Settings Settings = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Holds only Enter, of Silverlight's many keys.
    /// </summary>
    public enum Key
    {
        Enter
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Controls
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }

        public event KeyEventHandler KeyDown;

        public void Press(Key key)
        {
            if (this.KeyDown != null)
            {
                this.KeyDown(this, new KeyEventArgs { Key = key });
            }
        }
    }

    public class ListBox : FrameworkElement
    {
        private int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                if (value != this.selectedIndex)
                {
                    this.selectedIndex = value;
                    if (this.SelectionChanged != null)
                    {
                        this.SelectionChanged(this, new SelectionChangedEventArgs());
                    }
                }
            }
        }
    }
}
