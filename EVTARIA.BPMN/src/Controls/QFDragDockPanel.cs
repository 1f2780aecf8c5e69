/*
 * Dock panel that carries an integer ID. On construction it takes its header template from the
 * application resource DockDropPanelHeaderTemplate, an opaque light grey background and a 5-unit
 * margin.
 */
using System.Windows;
using System.Windows.Media;
using Blacklight.Controls;

namespace EVTARIA.BPMN.Controls
{
    public class QFDragDockPanel : DragDockPanel
    {

        public QFDragDockPanel(int id)
        {
            ID = id;
            ApplyStyle();
        }

        private void ApplyStyle()
        {
            HeaderTemplate = (DataTemplate)Application.Current.Resources["DockDropPanelHeaderTemplate"];
            Background = new SolidColorBrush(new Color { A = 0xFF, R = 0xE9, G = 0xE9, B = 0xE9 });
            Margin = new Thickness(5);
        }

        public int ID { get; set; }
    }
}
