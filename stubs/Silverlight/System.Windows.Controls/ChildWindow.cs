// Stand-in for Silverlight's ChildWindow (a modal-looking window inside the plug-in): here a WPF
// Window shown over the application's main window. Setting DialogResult closes it, as in
// Silverlight; OnOpened runs once it is shown.
using System.ComponentModel;

namespace System.Windows.Controls
{
    public class ChildWindow : Window
    {
        bool? dialogResult;

        public ChildWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
        }

        /// <summary>The answer of the dialog; setting it closes the window.</summary>
        public new bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                if (IsLoaded) Close();
            }
        }

        public bool HasCloseButton { get; set; }

        public new void Show()
        {
            if (Owner == null && Application.Current != null && Application.Current.MainWindow != this) Owner = Application.Current.MainWindow;
            base.Show();
            OnOpened();
        }

        protected virtual void OnOpened()
        {
        }
    }

    /// <summary>Silverlight's HyperlinkButton: a button that opens NavigateUri in the TargetName frame of the host page.</summary>
    public class HyperlinkButton : Button
    {
        public Uri NavigateUri { get; set; }

        public string TargetName { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if (NavigateUri != null) System.Windows.Browser.HtmlPage.Window.Navigate(NavigateUri, TargetName ?? "_self");
        }
    }
}
