using System;
using System.IO;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.DesktopPanel
{
    /// <summary>
    /// A flow on the desktop's flow panel (written from FlowPanel): the
    /// flow's icon and name; a click starts the flow in the host page (its StartFlow script, as
    /// ListQuery starts one), and the panel's menu can take it off the desktop (the user setting of
    /// type 2 that holds the flow's ID).
    /// </summary>
    public class FlowButton : Button
    {
        private readonly FM_Flow _flow;

        public FlowButton(FM_Flow flow)
        {
            _flow = flow;
            var sp = new StackPanel { Orientation = Orientation.Horizontal };
            if (flow.Icon != null && flow.Icon.Length > 0)
            {
                var icon = new BitmapImage();
                icon.SetSource(new MemoryStream(flow.Icon));
                sp.Children.Add(new Image { Source = icon, Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) });
            }
            sp.Children.Add(new TextBlock { Text = flow.Name });
            Content = sp;
            ToolTipService.SetToolTip(this, flow.Description);
            var style = Application.Current == null ? null : Application.Current.Resources["ButtonControlStyle"] as Style;
            if (style != null) Style = style;
            Click += (s, e) => StartFlow();
        }

        /// <summary>Whether the flow is on the user's desktop.</summary>
        public bool Added2Favorate { get; set; }

        public FM_Flow Flow
        {
            get { return _flow; }
        }

        public void StartFlow()
        {
            HtmlPage.Window.Invoke("StartFlow", _flow.ID, _flow.FormID, 0);
        }

        public void RemoveFavorate(EntityContext context)
        {
            context.RemovUS_Settings(_flow.ID.ToString(), 2);
            Added2Favorate = false;
        }
    }
}
