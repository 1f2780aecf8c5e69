/*
 * Shows an employee's photo beside a vertical stack of coloured text lines for name, position and
 * organisation. Both Init overloads go through ShowInfo: one takes a given employee, the other
 * uses the logged-in user held in InstanceManager.User.
 */
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.IM.UtilClass;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace EVTARIA.BPMN.Chat
{
    public partial class UserPhoto : UserControl
    {
        public UserPhoto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化用户信息
        /// </summary>
        public void Init(Employee emp)
        {
            ShowInfo(emp);
        }

        public void Init()
        {
            ShowInfo(InstanceManager.User);
        }

        private void ShowInfo(Employee emp)
        {
            // The image source is set only when photo bytes are present; otherwise imgUser keeps
            // whatever source it already had.
            if (emp.Photo != null && emp.Photo.Length > 0)
            {
                imgUser.Source = CommonHelper.LoadImg(emp.Photo);
            }

            // The name line is added on every call, even when the name is empty. Children are
            // appended without clearing, so each further Init call adds another set of lines.
            spContent.Children.Add(new TextBlock()
            {
                Text = emp.Name,
                Margin = new Thickness(4),
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush()
                {
                    Color = Colors.Blue
                }
            });

            // Position and organisation lines are skipped when null or empty, so no blank rows
            // appear.
            if (!string.IsNullOrEmpty(emp.PosName))
                spContent.Children.Add(new TextBlock()
                {
                    Text = emp.PosName,
                    Margin = new Thickness(4),
                    Foreground = new SolidColorBrush()
                    {
                        Color = Colors.Purple
                    }
                });

            if (!string.IsNullOrEmpty(emp.OrgName))
                spContent.Children.Add(new TextBlock()
                {
                    Text = emp.OrgName,
                    Margin = new Thickness(4),
                    Foreground = new SolidColorBrush()
                    {
                        Color = Colors.Brown
                    }
                });

        }
    }
}
