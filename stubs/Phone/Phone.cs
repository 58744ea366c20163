// Stand-in for the Windows Phone 8 Silverlight runtime, with touches and a frame clock. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class PropertyPath
    {
        public PropertyPath(string path)
        {
        }
    }

    public class FrameworkElement
    {
        internal Dictionary<string, object> names = new Dictionary<string, object>();
        public Visibility Visibility { get; set; }
        public object Tag { get; set; }
        public object RenderTransform { get; set; }
        public event EventHandler<GestureEventArgs> Tap;

        /// <summary>
        /// An unknown name throws KeyNotFoundException in this stub, unlike Silverlight, where
        /// FindName returns null.
        /// </summary>
        public object FindName(string name)
        {
            return names[name];
        }

        public void PerformTap()
        {
            if (Visibility == Visibility.Visible && Tap != null)
                Tap(this, new GestureEventArgs());
        }
    }

    public class Application
    {
        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Unlike Silverlight, which builds the element tree onto the component, this stub creates
        /// elements that are not linked to each other, only looks up named ones, and sets property
        /// values as strings unless the property is an enum.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Assembly app = component.GetType().Assembly;
            foreach (XElement node in XElement.Load(app.GetManifestResourceStream(resourceLocator.OriginalString.Split('/').Last())).Descendants())
            {
                Type type = typeof(Application).Assembly.GetType("System.Windows.Controls." + node.Name.LocalName);
                if (type == null)
                    continue;
                object element = Activator.CreateInstance(type);
                foreach (XAttribute attribute in node.Attributes())
                {
                    string name = attribute.Name.LocalName;
                    EventInfo handler = type.GetEvent(name);
                    PropertyInfo property = type.GetProperty(name);
                    if (name == "Name")
                        ((FrameworkElement)component).names[attribute.Value] = element;
                    else if (handler != null)
                        handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                    else if (property != null)
                        property.SetValue(element, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, attribute.Value) : attribute.Value);
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Image : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        public void PerformClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media
{
    public class CompositeTransform
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class EasingDoubleKeyFrame
    {
        public TimeSpan KeyTime { get; set; }
        public double Value { get; set; }
    }

    public class DoubleAnimationUsingKeyFrames
    {
        public readonly List<EasingDoubleKeyFrame> KeyFrames = new List<EasingDoubleKeyFrame>();
    }

    public class Storyboard
    {
        static List<Storyboard> running = new List<Storyboard>();
        TimeSpan time;
        public readonly List<DoubleAnimationUsingKeyFrames> Children = new List<DoubleAnimationUsingKeyFrames>();
        public event EventHandler Completed;

        /// <summary>
        /// This stub does nothing here, and the matching SetTargetProperty also does nothing, so
        /// its storyboards only count time and raise Completed and never change any property,
        /// unlike Silverlight.
        /// </summary>
        public static void SetTarget(object element, object target)
        {
        }

        public static void SetTargetProperty(object element, PropertyPath path)
        {
        }

        public void Begin()
        {
            time = TimeSpan.Zero;
            running.Add(this);
        }

        public void Stop()
        {
            running.Remove(this);
        }

        public static void Tick(TimeSpan elapsed)
        {
            foreach (Storyboard storyboard in running.ToArray())
            {
                storyboard.time += elapsed;
                if (storyboard.time >= storyboard.Children.Max(a => a.KeyFrames.Max(f => f.KeyTime)))
                {
                    running.Remove(storyboard);
                    if (storyboard.Completed != null)
                        storyboard.Completed(storyboard, EventArgs.Empty);
                }
            }
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// The page is created and Content is set before the call returns, unlike the real frame,
        /// which navigates asynchronously.
        /// </summary>
        public void Navigate(Uri source)
        {
            Type app = Application.Current.GetType();
            Type page = app.Assembly.GetType(app.Namespace + "." + source.OriginalString.Trim('/').Replace(".xaml", ""));
            if (page == null)
            {
                if (NavigationFailed != null)
                    NavigationFailed(this, new NavigationFailedEventArgs());
                return;
            }
            Content = Activator.CreateInstance(page);
            if (Navigated != null)
                Navigated(this, new NavigationEventArgs());
        }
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
}
