using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    /// <summary>
    /// One option of a choice question (written from
    /// QuestionnaireItemControl). Designing, it is the option's text (Option), or "other" (the option
    /// ques_opton_oter, answered with the user's own words), with buttons to remove it and, on the
    /// last option, to add one after it. Answering, it is a radio button (single choice, all options
    /// of the question in one group) or a check box; Answer is the option when chosen, for "other"
    /// the marker followed by the text typed (the server's statistics count those as 其他), else
    /// empty. The user's earlier results check it again.
    /// </summary>
    public partial class QuestionnaireOptionControl : UserControl
    {
        private const string OTHER = "ques_opton_oter";

        private readonly bool _isEdit;
        private readonly bool _isOther;
        private readonly bool _isSingle;
        private readonly string _groupName;
        private readonly string _option;

        public QuestionnaireOptionControl(bool isEdit, bool isLast, bool isOther, bool isSingle, string groupName, string option, IEnumerable<OT_QuestionnaireResult> results)
        {
            InitializeComponent();
            _isEdit = isEdit;
            _isOther = isOther;
            _isSingle = isSingle;
            _groupName = groupName;
            _option = option;

            ToggleButton choice = isSingle ? (ToggleButton)rbOption : cbOption;
            choice.Visibility = Visibility.Visible;
            if (isSingle && groupName != null)
            {
                rbOption.GroupName = groupName;
            }
            if (isEdit)
            {
                choice.IsEnabled = false;
                spEdit.Visibility = Visibility.Visible;
                spAdd.Visibility = isLast ? Visibility.Visible : Visibility.Collapsed;
                if (isOther)
                {
                    choice.Content = "其他";
                }
                else
                {
                    tbOption.Visibility = Visibility.Visible;
                    tbOption.Text = option;
                }
                return;
            }
            choice.Content = isOther ? "其他" : option;
            if (isOther)
            {
                tbOther.Visibility = Visibility.Visible;
            }
            if (results != null)
            {
                OT_QuestionnaireResult result = results.FirstOrDefault(r => r.Result != null && (isOther ? r.Result.StartsWith(OTHER) : r.Result == option));
                if (result != null)
                {
                    choice.IsChecked = true;
                    if (isOther)
                    {
                        tbOther.Text = result.Result.Substring(OTHER.Length);
                    }
                }
            }
        }

        /// <summary>The option as designed: its text, or the "other" marker.</summary>
        public string Option
        {
            get { return _isOther ? OTHER : tbOption.Text; }
        }

        /// <summary>The answer: the option when chosen ("other": the marker and the text), else empty.</summary>
        public string Answer
        {
            get
            {
                ToggleButton choice = _isSingle ? (ToggleButton)rbOption : cbOption;
                if (choice.IsChecked != true) return string.Empty;
                return _isOther ? OTHER + tbOther.Text.Trim() : _option;
            }
        }

        private bool IsLast
        {
            set { spAdd.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            Panel panel = (Panel)Parent;
            // A choice question keeps at least one option.
            if (panel.Children.Count < 2) return;
            int index = panel.Children.IndexOf(this);
            panel.Children.Remove(this);
            if (index == panel.Children.Count)
            {
                ((QuestionnaireOptionControl)panel.Children[index - 1]).IsLast = true;
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Add(false, string.Empty);
        }

        private void AddOtherButton_Click(object sender, RoutedEventArgs e)
        {
            Add(true, OTHER);
        }

        private void Add(bool isOther, string option)
        {
            Panel panel = (Panel)Parent;
            panel.Children.Insert(panel.Children.IndexOf(this) + 1, new QuestionnaireOptionControl(_isEdit, true, isOther, _isSingle, _groupName, option, null));
            IsLast = false;
        }
    }
}
