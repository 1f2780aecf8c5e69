using System.Windows.Media.Animation;

namespace EVTARIA.BPMN
{
    /// <summary>
    /// The notice ticker's storyboard and animation, named in MainPage.xaml's resources: Silverlight
    /// made fields of names inside resources, WPF makes none, so they are read from the resources here.
    /// </summary>
    public partial class MainPage
    {
        Storyboard sb
        {
            get { return (Storyboard)Resources["sb"]; }
        }

        DoubleAnimation da
        {
            get { return (DoubleAnimation)sb.Children[0]; }
        }
    }
}
