// Stand-in for the Silverlight runtime: only the types and members that GuitarTunerWidget and its XAML use.
// Nothing is drawn and nothing sounds; the Raise and Run members let host/ and the tests play the plug-in's part.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        // The stand-in never shuts an application down, so Exit is never raised.
        public event EventHandler Exit { add { } remove { } }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        public void RaiseStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        // Hands on an exception that escaped the application's code; true when a handler marked it handled.
        public bool RaiseUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(exception);
            this.UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            this.ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement
    {
        public double Opacity { get; set; } = 1;

        public event MouseEventHandler MouseEnter;

        public event MouseEventHandler MouseLeave;

        public void RaiseMouseEnter()
        {
            this.MouseEnter?.Invoke(this, new MouseEventArgs());
        }

        public void RaiseMouseLeave()
        {
            this.MouseLeave?.Invoke(this, new MouseEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        // The x:Names of the XAML that this element is the root of, and the visual state groups set on it.
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<VisualStateGroup> StateGroups = new List<VisualStateGroup>();

        public object FindName(string name)
        {
            return this.Names.GetValueOrDefault(name);
        }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.queue.Enqueue(action);
        }

        // What the plug-in does between inputs: runs every queued action, in order.
        public void RunQueue()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }
}
