// Stand-in for the outside core library's element helpers that the grid (DevExpress.AgDataGrid) calls: visibility as
// a flag, tree searches, bounds, z-order, fonts, deferred actions, click tracking, embedded
// resources and the platform's key state.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Xpf.Core
{
    /// <summary>An element that the grid measures and invalidates through its own calls.</summary>
    public interface IFrameworkElement
    {
        Size Measure(Size availableSize);
        void InvalidateMeasureEx();
    }

    public static class ElementHelperExtensions
    {
        public static bool GetVisible(this UIElement element) { return element.Visibility == Visibility.Visible; }

        public static void SetVisible(this UIElement element, bool visible) { element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed; }

        /// <summary>The nearest element of type T from this one up to (not past) <paramref name="root"/>.</summary>
        public static T FindElementByTypeInParents<T>(this DependencyObject element, DependencyObject root) where T : class
        {
            for (DependencyObject current = element; current != null && current != root; current = current.GetParent())
                if (current is T) return (T)(object)current;
            return null;
        }

        /// <summary>Takes the element out of the panel, content or decorator that holds it.</summary>
        public static void RemoveFromVisualTree(this FrameworkElement element)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element) ?? element.Parent;
            if (parent is Panel) ((Panel)parent).Children.Remove(element);
            else if (parent is ContentControl && ((ContentControl)parent).Content == element) ((ContentControl)parent).Content = null;
            else if (parent is ContentPresenter && ((ContentPresenter)parent).Content == element) ((ContentPresenter)parent).Content = null;
            else if (parent is Decorator && ((Decorator)parent).Child == element) ((Decorator)parent).Child = null;
        }

        /// <summary>Whether the element hangs under a presentation source (a window).</summary>
        public static bool IsInVisualTree(this FrameworkElement element) { return PresentationSource.FromVisual(element) != null; }

        /// <summary>The element's rectangle in <paramref name="relativeTo"/>'s coordinates; null means the
        /// root of its window (as a mouse position read relative to null).</summary>
        public static Rect GetBounds(this FrameworkElement element, UIElement relativeTo = null)
        {
            PresentationSource source = PresentationSource.FromVisual(element);
            Visual root = relativeTo ?? (source != null ? source.RootVisual : null);
            Rect rect = new Rect(0, 0, element.ActualWidth, element.ActualHeight);
            if (root == null || !root.IsAncestorOf(element) && root != element) return rect;
            return element.TransformToVisual(root).TransformBounds(rect);
        }

        public static Point Location(this Rect rect) { return rect.Location; }

        /// <summary>Sets the value only when it is not null, so a null leaves the current value (a style's) in place.</summary>
        public static void SetValueIfNotDefault(this DependencyObject element, DependencyProperty property, object value)
        {
            if (value != null) element.SetValue(property, value);
        }
    }

    public static class FrameworkElementExtensions
    {
        public static void SetZIndex(this UIElement element, int zIndex) { Panel.SetZIndex(element, zIndex); }
    }

    /// <summary>Gives an element made apart from a control (a drag shape) the control's font.</summary>
    public class FontLayoutHelper
    {
        readonly Control source;

        public FontLayoutHelper(Control source) { this.source = source; }

        public void SetFont(FrameworkElement element)
        {
            TextElement.SetFontFamily(element, source.FontFamily);
            TextElement.SetFontSize(element, source.FontSize);
            TextElement.SetFontStyle(element, source.FontStyle);
            TextElement.SetFontWeight(element, source.FontWeight);
            TextElement.SetFontStretch(element, source.FontStretch);
            TextElement.SetForeground(element, source.Foreground);
        }
    }

    public class BoolToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return value is bool && (bool)value ? Visibility.Visible : Visibility.Collapsed; }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return value is Visibility && (Visibility)value == Visibility.Visible; }
    }

    public static class AssemblyExtension
    {
        /// <summary>The resource of the assembly whose name ends with <paramref name="name"/> (path separators as dots, any case); null when none does.</summary>
        public static System.IO.Stream GetEmbeddedResource(System.Reflection.Assembly assembly, string name)
        {
            string suffix = name.Replace('/', '.').Replace('\\', '.').ToLowerInvariant();
            foreach (string resource in assembly.GetManifestResourceNames())
                if (resource.ToLowerInvariant().EndsWith(suffix)) return assembly.GetManifestResourceStream(resource);
            return null;
        }
    }

    public static class LayoutHelper
    {
        public static bool IsChildElement(DependencyObject root, DependencyObject element)
        {
            for (DependencyObject current = element; current != null; current = current.GetParent())
                if (current == root) return true;
            return false;
        }
    }

    /// <summary>Tracks which element of a type a button press started on, so the release on the same element counts as its click.</summary>
    public static class MouseHelper
    {
        static readonly Dictionary<Type, UIElement> pressed = new Dictionary<Type, UIElement>();

        static UIElement Find(MouseButtonEventArgs e, UIElement root, Type type)
        {
            for (DependencyObject current = e.OriginalSource as DependencyObject; current != null; current = current.GetParent())
            {
                if (type.IsInstanceOfType(current)) return current as UIElement;
                if (current == root) break;
            }
            return null;
        }

        public static void StartClickDown(MouseButtonEventArgs e, UIElement root, Type type)
        {
            UIElement element = Find(e, root, type);
            if (element != null) pressed[type] = element;
            else pressed.Remove(type);
        }

        public static bool IsDoubleClick(MouseButtonEventArgs e) { return e.ClickCount >= 2; }

        /// <summary>The elements the press started on and the release ends on; the pending presses are cleared.</summary>
        public static List<UIElement> IsClick(MouseButtonEventArgs e, UIElement root)
        {
            List<UIElement> result = new List<UIElement>();
            foreach (KeyValuePair<Type, UIElement> pair in pressed)
                if (Find(e, root, pair.Key) == pair.Value) result.Add(pair.Value);
            pressed.Clear();
            return result;
        }
    }

    /// <summary>Marks a control for the designer's toolbox; no effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DXToolboxBrowsableAttribute : Attribute
    {
        public DXToolboxBrowsableAttribute() { }

        public DXToolboxBrowsableAttribute(bool browsable) { }
    }
}

namespace DevExpress
{
    public static class DelayedExecuteExtensions
    {
        /// <summary>Runs the action on the dispatcher after the current work.</summary>
        public static void DelayedExecute(this object owner, Action action)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(action, DispatcherPriority.Background);
        }

        /// <summary>Runs the action once after <paramref name="milliseconds"/>.</summary>
        public static void DelayedExecute(this object owner, int milliseconds, Action action)
        {
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) => { timer.Stop(); action(); };
            timer.Start();
        }
    }
}

namespace DevExpress.Xpf.Utils
{
    public static class KeyboardHelper
    {
        public static bool IsShiftPressed { get { return (Keyboard.Modifiers & ModifierKeys.Shift) != 0; } }

        public static bool IsControlPressed { get { return (Keyboard.Modifiers & ModifierKeys.Control) != 0; } }
    }

    public static class KeyEventArgsExtensions
    {
        /// <summary>The key as a platform-independent code (the Win32 virtual key) with the pressed modifiers.</summary>
        public static DevExpress.Data.KeyEventArgs ToPlatformIndependent(KeyEventArgs e)
        {
            DevExpress.Utils.Keys keys = (DevExpress.Utils.Keys)KeyInterop.VirtualKeyFromKey(e.Key == Key.System ? e.SystemKey : e.Key);
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) keys |= DevExpress.Utils.Keys.Shift;
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) keys |= DevExpress.Utils.Keys.Control;
            if ((Keyboard.Modifiers & ModifierKeys.Alt) != 0) keys |= DevExpress.Utils.Keys.Alt;
            return new DevExpress.Data.KeyEventArgs(keys);
        }
    }
}
