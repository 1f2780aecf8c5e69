// Stand-in for the outside theme manager (it only records the application theme and which
// elements take it; no theme is applied) and for the XAML helper's namespace setting.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public enum Theme { Office2007Blue }

    public static class StyleManager
    {
        public static readonly DependencyProperty ApplyApplicationThemeProperty =
            DependencyProperty.RegisterAttached("ApplyApplicationTheme", typeof(bool), typeof(StyleManager), new PropertyMetadata(false));

        public static Theme ApplicationTheme { get; set; }

        public static bool GetApplyApplicationTheme(DependencyObject element) { return (bool)element.GetValue(ApplyApplicationThemeProperty); }

        public static void SetApplyApplicationTheme(DependencyObject element, bool value) { element.SetValue(ApplyApplicationThemeProperty, value); }
    }

    /// <summary>The XAML namespace of the control library whose types XAML built in code names.</summary>
    public static class XamlHelper
    {
        public static string LocalNamespace { get; private set; }

        public static void SetLocalNamespace(string xmlNamespace) { LocalNamespace = xmlNamespace; }
    }
}
