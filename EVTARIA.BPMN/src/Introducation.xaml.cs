/*
 * Starts Storyboard1 when built, plays a named storyboard for each lbN click, and asks the owning
 * MainPage to open the module named by a link's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace EVTARIA.BPMN
{
    public partial class Introducation : UserControl
    {
        private MainPage _mp;
        public Introducation(MainPage mp)
        {
            InitializeComponent();
            _mp = mp;
            (Resources["Storyboard1"] as Storyboard).Begin();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The HyperlinkButton's Tag must hold integer text, since int.Parse throws otherwise.
            // The parsed number goes to OpenModule with false.
            _mp.OpenModule(int.Parse(((sender as HyperlinkButton).Tag).ToString()), false);
        }

        private void lb1_Click(object sender, RoutedEventArgs e)
        {
            (Resources["sbHR"] as Storyboard).Begin();
        }

        private void lb2_Click(object sender, RoutedEventArgs e)
        {
            (Resources["sbBase"] as Storyboard).Begin();
        }

        private void lb3_Click(object sender, RoutedEventArgs e)
        {
            (Resources["sbFlow"] as Storyboard).Begin();
        }
        private void lb4_Click(object sender, RoutedEventArgs e)
        {
            (Resources["sbQuery"] as Storyboard).Begin();
        }
    }
}
