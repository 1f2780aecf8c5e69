/*
 * Event data carrying a loaded UI element, or an error flag and message.
 */
using System;
using System.Windows; 

namespace EVTARIA.BPMN.Helper
{
    public class XapLoadCompletedEventArgs : EventArgs
    {
        public UIElement Element { set; get; }

        public string ErrMsg { set; get; }

        public bool HasError { set; get; }
    }
}
