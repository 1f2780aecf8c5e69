/*
 * Defers a Close requested before the window has opened. OnClosing cancels the request and
 * remembers it, and OnOpened issues Close again once opening finishes.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;

namespace EVTARIA.BPMN.Controls
{
    #region 解决ChildWindow.ShowDialog TargetInvocationException的问题
    public class ChildWindowEx : ChildWindow
    {
        private bool isOpend;

        private bool isClosing;

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!this.isOpend)
            {
                this.isClosing = true;
                e.Cancel = true;
            }

            base.OnClosing(e);
        }


        protected override void OnOpened()
        {
            base.OnOpened();
            this.isOpend = true;

            if (this.isClosing)
            {
                this.Close();
                this.isClosing = false;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // After closing, the application's root visual is re-enabled.
            App.Current.RootVisual.SetValue(IsEnabledProperty, true);
        }
    }
    #endregion
}
