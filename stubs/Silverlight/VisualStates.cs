// Stand-in for Silverlight's visual states and animations: no timing; a state's storyboard sets each animated
// property to its To at once.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace System.Windows
{
    public class VisualStateManager
    {
        public static IList GetVisualStateGroups(FrameworkElement obj)
        {
            return obj.StateGroups;
        }

        // A UserControl's states are the groups set on its content, as on a page made in Blend.
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            var content = (control as UserControl)?.Content as FrameworkElement;
            VisualState state = content?.StateGroups.SelectMany(g => g.States).FirstOrDefault(s => s.Name == stateName);
            if (state == null)
            {
                return false;
            }
            foreach (DoubleAnimation animation in state.Storyboard.Children)
            {
                object target = control.FindName(animation.TargetName);
                target.GetType().GetProperty(animation.TargetProperty).SetValue(target, animation.To);
            }
            return true;
        }
    }

    public class VisualStateGroup
    {
        public List<VisualState> States { get; } = new List<VisualState>();
    }

    public class VisualState
    {
        public string Name { get; set; }

        public Storyboard Storyboard { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
        public List<DoubleAnimation> Children { get; } = new List<DoubleAnimation>();

        public static void SetTargetName(DoubleAnimation element, string name)
        {
            element.TargetName = name;
        }

        public static void SetTargetProperty(DoubleAnimation element, string path)
        {
            element.TargetProperty = path;
        }
    }

    public class DoubleAnimation
    {
        internal string TargetName;
        internal string TargetProperty;

        public double? To { get; set; }
    }
}

namespace System.Windows.Ink
{
    // Only so that App.xaml.cs's using directive finds the namespace.
    internal class Stroke
    {
    }
}
