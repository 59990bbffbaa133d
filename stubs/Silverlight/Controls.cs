// Stand-in for Silverlight's controls: no drawing, no audio; a click and a tone's end are raised by host/ and the tests.
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Button : ButtonBase
    {
    }

    public class CheckBox : ToggleButton
    {
    }

    public class RadioButton : ToggleButton
    {
        protected override void OnToggle()
        {
            this.IsChecked = true;
        }
    }

    public class MediaElement : FrameworkElement
    {
        public Uri Source { get; set; }

        public MediaElementState CurrentState { get; private set; }

        public event RoutedEventHandler MediaEnded;

        public void Play()
        {
            this.CurrentState = MediaElementState.Playing;
        }

        public void Stop()
        {
            this.CurrentState = MediaElementState.Stopped;
        }

        // A playing element reaches the end of its tone; a stopped one has nothing to end.
        public void RaiseMediaEnded()
        {
            if (this.CurrentState != MediaElementState.Playing)
            {
                return;
            }
            this.CurrentState = MediaElementState.Stopped;
            this.MediaEnded?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        public void RaiseClick()
        {
            this.OnClick();
        }

        protected virtual void OnClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ToggleButton : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        // As in Silverlight, the new check state is set before Click is raised.
        protected override void OnClick()
        {
            this.OnToggle();
            base.OnClick();
        }

        protected virtual void OnToggle()
        {
            this.IsChecked = !this.IsChecked.GetValueOrDefault();
        }
    }
}

namespace System.Windows.Media
{
    public enum MediaElementState
    {
        Stopped,
        Playing
    }
}
