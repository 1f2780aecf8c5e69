/*
 * Builds a Silverlight dialog with one labelled input for each report parameter, then packs the
 * entered values into one string and passes it with the report id to MainPage.OpenReport. The
 * constructor stores the context, report id and parameters, then CreateControls places each input
 * in the panel grid through AddControl and CreateTextBlock, using GetType to choose the kind of
 * input. Each input keeps its ReportParameterEntity in Tag; OKButton_Click reads those tags back
 * out of panel.Children to write the name and value pairs. Cancel closes the dialog and re-enables
 * the application's root visual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    public class ReportParameter : ChildWindowEx
    {
        internal Grid LayoutRoot;

        internal Button CancelButton;

        internal Button OKButton;

        internal Grid panel;

        /// <summary>
        /// Keeps InitializeComponent from loading the XAML and looking up the named elements a
        /// second time.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// Loads the dialog's XAML and fills the four element fields by name; they stay null until
        /// this has run.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/EVTARIA.BPMN;component/ChildWindow/Define/ReportParameter.xaml", UriKind.Relative));
            LayoutRoot = (Grid) FindName("LayoutRoot");
            CancelButton = (Button) FindName("CancelButton");
            OKButton = (Button) FindName("OKButton");
            panel = (Grid) FindName("panel");
        }

        /// <summary>
        /// The order matters: InitializeComponent must run before the buttons and panel are used,
        /// and _ps must be set before CreateControls reads it, or both steps fail on null.
        /// </summary>
        public ReportParameter(EntityContext context, int reportId, IEnumerable<ReportParameterEntity> ps)
        {
            InitializeComponent();
            // Silverlight joined the buttons' Click to these methods by name when it loaded the view.
            OKButton.Click += OKButton_Click;
            CancelButton.Click += CancelButton_Click;
            _context = context;
            _reportId = reportId;
            _ps = ps;
            // Every input exists once the constructor returns, so OKButton_Click can read
            // panel.Children at any later time.
            CreateControls();
        }

        /// <summary>
        /// 系统报表参数，下拉产生
        /// </summary>
        private static readonly List<string> _systemReportParameters2 = new List<string>
                                                                            { 
                                                                                "@InputUserID", 
                                                                                "@InputEmpID", 
                                                                                "@InputPosID", 
                                                                                "@InputOrgID" 
                                                                            };

        /// <summary>
        /// The report's parameter definitions; each one that gets an input is stored in that
        /// input's Tag.
        /// </summary>
        private IEnumerable<ReportParameterEntity> _ps;

        /// <summary>
        /// Passed to the user, position and organization pickers that the system-parameter buttons
        /// open.
        /// </summary>
        private EntityContext _context;

        /// <summary>
        /// Sent to MainPage.OpenReport together with the packed parameter string.
        /// </summary>
        private int _reportId;

        /// <summary>
        /// Lays out two parameters per grid row, each as a label column followed by an input
        /// column, so col steps through 0 to 3 and reaches 4 when a row is full.
        /// </summary>
        private void CreateControls()
        {
            int row = 0;
            int col = 0;
            foreach (ReportParameterEntity entity in _ps)
            {
                // A parameter whose name is in MainPage.SystemReportParameters gets no input here,
                // so OKButton_Click never adds it to the parameter string.
                if (MainPage.SystemReportParameters.IndexOf(entity.Name) == -1)
                {
                    // A full row is closed only when the next visible parameter arrives, so the
                    // grid never gains an empty trailing row; each added row is 32 high.
                    if (col == 4)
                    {
                        col = 0;
                        row += 1;
                        panel.RowDefinitions.Add(new RowDefinition {Height = new GridLength(32)});
                    }
                    //输入框
                    DataType type = GetType(entity.Type);
                    // Types that GetType maps to Varbinary or Image match no case, so those
                    // parameters get neither a label nor an input.
                    switch (type)
                    {
                        case DataType.Bit:
                            // Starts checked, so the value sent is "True" unless the user clears
                            // the box.
                            var chkBit = new CheckBox {IsChecked = true};
                            col = AddControl(chkBit, ref row, col, entity);
                            break;
                        case DataType.Date:
                            // Defaults to today, so a plain date parameter passes the empty-date
                            // check unless the user clears it.
                            var date = new DatePicker {SelectedDate = DateTime.Today};
                            col = AddControl(date, ref row, col, entity);
                            break;
                        case DataType.DateTime:
                            // A date and a time picker side by side with no defaults;
                            // OKButton_Click expects the DatePicker at child 0 and the TimePicker
                            // at child 1 and requires both to be set.
                            var stackPanel = new StackPanel {Orientation = Orientation.Horizontal};
                            stackPanel.Children.Add(new DatePicker());
                            stackPanel.Children.Add(new TimePicker {Width = 100});
                            col = AddControl(stackPanel, ref row, col, entity);
                            break;
                        case DataType.Int:
                        case DataType.Decimal:
                            // Numeric parameters listed in _systemReportParameters2 get a
                            // read-only text box plus a search button instead of a number box; the
                            // selected item's ID goes into the text box's Tag.
                            if (_systemReportParameters2.IndexOf(entity.Name) > -1)
                            {
                                //系统报表参数
                                var stackP = new StackPanel {Orientation = Orientation.Horizontal};
                                var tb = new TextBox {Width = 120, IsReadOnly = true};
                                var img = new Image {Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Search.png", UriKind.Relative)), Width = 10, Height = 10};
                                var btn = new Button {Width = 24};
                                // Opens the picker that matches the parameter name; every picker's
                                // Closed handler copies only the first selection, showing its name
                                // and storing its ID as a string in Tag.
                                btn.Click += ((o, e) =>
                                {
                                    switch (entity.Name)
                                    {
                                        case "@InputUserID":
                                            var userDataTree = new UserSelectDlg(_context, null, false, false, null);
                                            userDataTree.Closed += ((o2, e2) =>
                                            {
                                                // If the dialog closes with nothing selected, the
                                                // text box keeps its earlier text and Tag, and a Tag
                                                // that is still null blocks OK.
                                                if (userDataTree.Users != null && userDataTree.Users.Count > 0)
                                                {
                                                    tb.Text = userDataTree.Users.First().Name;
                                                    tb.Tag = userDataTree.Users.First().ID.ToString();
                                                }
                                            });
                                            userDataTree.Show();
                                            break;
                                        case "@InputEmpID":
                                            var empDataTree = new EmpSelectDlg();
                                            empDataTree.Closed += ((o2, e2) =>
                                            {
                                                if (empDataTree.Employees != null && empDataTree.Employees.Count > 0)
                                                {
                                                    tb.Text = empDataTree.Employees.First().ToString();
                                                    tb.Tag = empDataTree.Employees.First().ID.ToString();
                                                }
                                            });
                                            empDataTree.Show();
                                            break;
                                        case "@InputPosID":
                                            // Picks positions; the first selected entity is cast
                                            // to HR_Position.
                                            var posTree = new DataTree(false, true, null, _context, null);
                                            posTree.Closed += ((o2, e2) =>
                                            {
                                                if (posTree.Entities != null && posTree.Entities.Count > 0)
                                                {
                                                    tb.Text = ((HR_Position)posTree.Entities.First()).Name;
                                                    tb.Tag = ((HR_Position)posTree.Entities.First()).ID.ToString();
                                                }
                                            });
                                            posTree.Show();
                                            break;
                                        case "@InputOrgID":
                                            // Picks organizations; the first selected entity is
                                            // cast to HR_Organization.
                                            var orgTree = new DataTree(false, false, null, _context, null);
                                            orgTree.Closed += ((o2, e2) =>
                                            {
                                                if (orgTree.Entities != null && orgTree.Entities.Count > 0)
                                                {
                                                    tb.Text = ((HR_Organization)orgTree.Entities.First()).ToString();
                                                    tb.Tag = ((HR_Organization)orgTree.Entities.First()).ID.ToString();
                                                }
                                            });
                                            orgTree.Show();
                                            break;
                                    }
                                });
                                btn.Content = img;
                                stackP.Children.Add(tb);
                                stackP.Children.Add(btn);
                                col = AddControl(stackP, ref row, col, entity);
                                // Moves on to the next parameter so the number box below is not
                                // created for this system parameter as well.
                                continue;
                            }
                            // Both whole and decimal parameters share this box, limited to plus or
                            // minus 100000000.
                            var tbInt = new NumericUpDown {Maximum = 100000000, Minimum = -100000000};
                            col = AddControl(tbInt, ref row, col, entity);
                            break;
                        case DataType.NText:
                        case DataType.String:
                            // A free-text parameter; its text is sent unchanged, and an empty
                            // value is allowed.
                            var tbString = new TextBox();
                            col = AddControl(tbString, ref row, col, entity);
                            break;
                        case DataType.Time:
                            // Has no default, so OK stops with a message until a time is picked.
                            var time = new TimePicker();
                            col = AddControl(time, ref row, col, entity);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 简单控件
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="e">报表参数</param>
        private int AddControl(FrameworkElement control, ref int row, int col, ReportParameterEntity e)
        {
            // Places a label and its input and returns the next free column; a span of 3 makes the
            // input fill the row.
            bool colSpan = false;
            // The part before the first underscore becomes the label, and a final part of exactly
            // "1" makes the input wide; for example "Start_1" gives the label "Start" and a wide
            // input, while "Name" has one part and stays normal width.
            string[] name = e.Alias.Split('_');
            if (name.Length > 1)
            {
                string tag = name[name.Length - 1];
                if (tag.Length == 1 && tag == "1")
                {
                    // A wide input needs columns 1 to 3, so if the row already holds one parameter
                    // it moves to a new row; CreateControls has already wrapped col 4, so col here
                    // is only 0 or 2.
                    if (col == 2)
                    {
                        row += 1;
                        col = 0;
                        panel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(32) });
                    }
                    colSpan = true;
                }
            }
            // The label takes the current column and the input the next one, so col advances by
            // two for a normal input.
            CreateTextBlock(row, col++, name[0]);
            control.SetValue(Grid.RowProperty, row);
            control.SetValue(Grid.ColumnProperty, col++);
            if (colSpan)
            {
                // Columns 1 to 3 are taken, so col is set to 4 and CreateControls opens a new row
                // for the next parameter.
                control.SetValue(Grid.ColumnSpanProperty, 3);
                col = 4;
            }
            // OKButton_Click relies on this Tag to recover the parameter's name, and on the
            // StackPanel's Tag for composite inputs.
            control.Tag = e;
            control.Height = 24;
            panel.Children.Add(control);
            return col;
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        private void CreateTextBlock(int row, int col, string text)
        {
            var tb = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center
            };
            tb.SetValue(Grid.RowProperty, row);
            tb.SetValue(Grid.ColumnProperty, col);
            // Adds a full-width colon after the label text.
            tb.Text = text + "：";
            panel.Children.Add(tb);
        }

        /// <summary>
        /// 转换数据类型
        /// </summary>
        private static DataType GetType(int type)
        {
            // Groups the stored integer type codes into the DataType values that CreateControls
            // switches on.
            switch (type)
            {
                case 0:
                case 8:
                case 14:
                case 16:
                case 20:
                    return DataType.Int;
                case 1:
                case 21:
                    return DataType.Varbinary;
                case 2:
                    return DataType.Bit;
                case 3:
                case 10:
                case 12:
                case 22:
                    return DataType.String;
                case 31:
                    return DataType.Date;
                case 4:
                case 15:
                case 19:
                case 29:
                case 33:
                case 34:
                    return DataType.DateTime;
                case 5:
                case 6:
                case 9:
                case 13:
                case 17:
                    return DataType.Decimal;
                case 11:
                case 18:
                    return DataType.NText;
                case 32:
                    return DataType.Time;
                // Any code not listed becomes Image, for which CreateControls makes no input.
                default:
                    return DataType.Image;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Collects one "name, char 11, value, char 12" entry per input, in the order the
            // inputs appear in panel.Children.
            var paramStr = string.Empty;
            foreach (FrameworkElement ctl in panel.Children)
            {
                // Label TextBlocks match none of these type checks and are skipped; the text boxes
                // of system parameters sit inside StackPanels and are handled further down.
                if (ctl is TextBox)
                {
                    var tb = (TextBox) ctl;
                    var entity = (ReportParameterEntity) tb.Tag;
                    paramStr += entity.Name + (char) 11 + tb.Text + (char) 12;
                    continue;
                }
                if (ctl is CheckBox)
                {
                    var chkBit = (CheckBox) ctl;
                    var entity = (ReportParameterEntity) chkBit.Tag;
                    // A cleared or indeterminate checkbox is sent as "False".
                    paramStr += entity.Name + (char) 11 + (chkBit.IsChecked == true ? "True" : "False") + (char) 12;
                    continue;
                }
                if (ctl is DatePicker)
                {
                    var date = (DatePicker) ctl;
                    var entity = (ReportParameterEntity) date.Tag;
                    // An empty date shows a message built from the alias prefix and stops without
                    // opening the report, so entries already collected are discarded.
                    if (date.SelectedDate == null)
                    {
                        CommonHelper.ShowMsg(entity.Alias.Split('_')[0] + MainResource.ReportParameter_xaml_1);
                        return;
                    }
                    // Uses the short date format of the current culture, unlike the fixed format
                    // used for combined date and time values.
                    paramStr += entity.Name + (char) 11 + date.SelectedDate.Value.ToShortDateString() + (char) 12;
                    continue;
                }
                if (ctl is TimePicker)
                {
                    var time = (TimePicker) ctl;
                    var entity = (ReportParameterEntity) time.Tag;
                    if (time.Value == null)
                    {
                        CommonHelper.ShowMsg(entity.Alias.Split('_')[0] + MainResource.ReportParameter_xaml_1);
                        return;
                    }
                    paramStr += entity.Name + (char) 11 + time.Value.Value.ToShortTimeString() + (char) 12;
                    continue;
                }
                if (ctl is NumericUpDown)
                {
                    var tbInt = (NumericUpDown) ctl;
                    var entity = (ReportParameterEntity) tbInt.Tag;
                    // The number box's Value is converted to text by the string concatenation.
                    paramStr += entity.Name + (char) 11 + tbInt.Value + (char) 12;
                    continue;
                }
                // Either a system-parameter picker (TextBox first) or a date and time pair
                // (DatePicker first); a DateTime StackPanel is cast straight to DatePicker and
                // TimePicker.
                if (ctl is StackPanel)
                {
                    var stackPanel = (StackPanel) ctl;
                    if (stackPanel.Children[0] is TextBox)
                    {
                        // A null Tag means no item was ever picked, so the report cannot be
                        // opened.
                        if (((TextBox) stackPanel.Children[0]).Tag == null)
                        {
                            CommonHelper.ShowMsg(stackPanel.Tag + MainResource.ReportParameter_xaml_1);
                            return;
                        }
                        // Sends the stored ID string rather than the displayed name.
                        paramStr += ((ReportParameterEntity) stackPanel.Tag).Name + (char) 11 + ((TextBox) stackPanel.Children[0]).Tag + (char) 12;
                        continue;
                    }
                    // The date and the time are checked one after the other, each with its own
                    // message.
                    if (((DatePicker) stackPanel.Children[0]).SelectedDate == null)
                    {
                        CommonHelper.ShowMsg(stackPanel.Tag + MainResource.ReportParameter_xaml_2);
                        return;
                    }
                    if (((TimePicker) stackPanel.Children[1]).Value == null)
                    {
                        CommonHelper.ShowMsg(stackPanel.Tag + MainResource.ReportParameter_xaml_3);
                        return;
                    }
                    // Joins the parts into one "yyyy-MM-dd HH:mm:ss" value, with the trailing
                    // space in the date format acting as the separator.
                    paramStr += ((ReportParameterEntity) stackPanel.Tag).Name + (char) 11 + ((DatePicker) stackPanel.Children[0]).SelectedDate.Value.ToString("yyyy-MM-dd ") +
                                ((TimePicker) stackPanel.Children[1]).Value.Value.ToString("HH:mm:ss") + (char) 12;
                }
            }
            // Reached only when every check passed; this method does not set DialogResult itself.
            MainPage.OpenReport(_reportId, paramStr);
        }

        /// <summary>
        /// Closes the dialog without opening any report.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the ChildWindow; the root visual is then re-enabled
            // directly.
            DialogResult = false;
            (Application.Current.RootVisual).SetValue(IsEnabledProperty, true);
        }
    }
}
