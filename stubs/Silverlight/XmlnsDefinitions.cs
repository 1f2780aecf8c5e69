// Silverlight's own controls that WPF lacks (HyperlinkButton, ChildWindow) sit in the default XAML
// namespace, as in Silverlight.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
