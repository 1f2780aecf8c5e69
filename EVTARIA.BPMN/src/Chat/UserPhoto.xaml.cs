/*
 * Fills a contact card with a photo and stacked text lines for an employee. One Init overload
 * looks the employee up asynchronously through the domain context from a contact's ID; the other
 * reads the employee linked to the application's current user directly. Both fall back to a single
 * bold blue name line when no employee is found, and otherwise hand the employee to ShowInfo. Each
 * call appends to spContent without clearing it, so calling Init more than once adds the lines
 * again.
 */
#region Usings

using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Helper;
using System.Linq;

#endregion

namespace EVTARIA.BPMN.Chat
{
    public partial class UserPhoto : UserControl
    {
        public UserPhoto()
        {
            this.InitializeComponent();
        }
        public void Init(EntityContext context, Employee contactor)
        {
            // The lines are added only when the load callback runs, after Init has already
            // returned.
            context.Load(context.GetHR_EmployeeByUserIDQuery(contactor.ID),
                lo =>
                {
                    // When the load fails or returns no employee, only the contact's name is shown.
                    if (lo.HasError)
                    {
                        // Marking the error handled stops the failed load from being raised as an
                        // unhandled exception.
                        lo.MarkErrorAsHandled();
                    }
                    HR_Employee emp = lo.Entities.FirstOrDefault();
                    if (emp != null)
                    {
                        this.ShowInfo(emp);
                    }
                    else
                    {
                        this.spContent.Children.Add(new TextBlock()
                        {
                            Text = contactor.Name,
                            Margin = new Thickness(4),
                            FontWeight = FontWeights.Bold,
                            Foreground = new SolidColorBrush() { Color = Colors.Blue },
                        });
                    }
                }, null);
        }

        public void Init()
        {
            Sys_User user = ((App)Application.Current).CurrentUser;
            if (user.HR_Employee1 != null)
            {
                this.ShowInfo(user.HR_Employee1);
            }
            else
            {
                this.spContent.Children.Add(new TextBlock()
                {
                    Text = user.Name,
                    Margin = new Thickness(4),
                    FontWeight = FontWeights.Bold,
                    Foreground = new SolidColorBrush() { Color = Colors.Blue },
                });
            }
        }

        private void ShowInfo(HR_Employee emp)
        {
            // The image is set only when LoadImg returns one, so imgUser keeps whatever source it
            // already had when there is no usable photo.
            var img = CommonHelper.LoadImg(emp.Photo);
            if (img != null)
            {
                this.imgUser.Source = img;
            }
            this.spContent.Children.Add(new TextBlock()
            {
                Text = emp.ToString(),
                Margin = new Thickness(4),
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush() { Color = Colors.Blue },
            });
            // Position and organization lines are each optional and appear in that order below the
            // name, in purple and brown.
            if (emp.HR_Position != null)
            {
                this.spContent.Children.Add(new TextBlock()
                {
                    Text = emp.HR_Position.Name,
                    Margin = new Thickness(4),
                    Foreground = new SolidColorBrush() { Color = Colors.Purple },
                });
            }
            if (emp.HR_Organization != null)
            {
                this.spContent.Children.Add(new TextBlock()
                {
                    Text = emp.HR_Organization.ToString(),
                    Margin = new Thickness(4),
                    Foreground = new SolidColorBrush() { Color = Colors.Brown },
                });
            }
        }
    }
}
