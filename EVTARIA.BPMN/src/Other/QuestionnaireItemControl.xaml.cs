/*
 * Builds the editor or the fill-in view for one questionnaire item, picking child controls in
 * spItems by the item's Type code. Options holds the choice texts joined and ended by '\f', or a
 * number for type 6. The constructor splits that string, and SaveQuestionnaireItem rebuilds it
 * from the option controls. GetQuestionnaireItemAnswer reads the same child controls back as
 * answers. All sibling item controls share one StackPanel, whose child order supplies each item's
 * serial number and is changed by the add, remove and move buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    public partial class QuestionnaireItemControl : UserControl
    {
        private OT_QuestionnaireItem _item;
        private StackPanel _panel;
        /// <summary>
        /// ComboBox_SelectionChanged does nothing until the constructor's last step sets this, so
        /// selection changes raised during setup don't clear the controls built here.
        /// </summary>
        private bool _hasLoaded;
      

        public OT_QuestionnaireItem Item
        {
            get { return _item; }
        }

        public QuestionnaireItemControl(OT_QuestionnaireItem item, StackPanel panel,bool isEdit=true,IEnumerable<OT_QuestionnaireResult> results=null)
        {
            InitializeComponent();
            _item = item;
            DataContext = item; 
            
            // In edit mode an item with empty Options, such as a new one, gets no child controls
            // here; choosing a type later adds blank ones.
            if (!string.IsNullOrEmpty(item.Options) || !isEdit)//非编辑
            {
                switch (_item.Type)
                {
                    case 1:
                    case 2:
                    case 3:
                        // The stored string ends with '\f', so the split leaves an empty last
                        // element. For example, "A\fB\f" gives ["A","B",""], the loop visits i = 0
                        // and 1, and i = 1 is flagged as the last option.
                        string[] options = item.Options.Split('\f');
                        if (isEdit || _item.Type != 3)
                        {
                            DateTime dt = DateTime.Now;
                            for (int i = 0; i < options.Length - 1; i++)
                            {
                                string o = options[i];
                                // For types other than 2, every option of this item gets one group
                                // name built from the time and serial number, such as
                                // "gn_14_05_09_3"; type 2 passes null. An option whose text equals
                                // the marker "ques_opton_oter" is flagged separately.
                                this.spItems.Children.Add(new QuestionnaireOptionControl(isEdit, i == options.Length - 2, o == "ques_opton_oter", _item.Type != 2, _item.Type != 2 ? string.Format("gn_{0:HH_mm_ss}_{1}", dt, _item.SerialNo) : null, o,results));//非编辑状态，可以用来写答案
                            }
                        }
                        else
                        {
                            ComboBox cbox = new ComboBox();
                            // Empty entries, including the trailing one from the split, are left
                            // out of the list.
                            cbox.ItemsSource = options.Where(o => !string.IsNullOrEmpty(o));
                            cbox.Width = 240;
                            cbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            this.spItems.Children.Add(cbox);
                            // A stored answer is preselected only when exactly one result was
                            // passed.
                            if (results != null && results.Count() == 1)
                                cbox.SelectedItem = results.First().Result;
                        }
                        break;
                    case 4:
                    case 5:
                        // In edit mode types 4 and 5 have no options to configure, so nothing is
                        // added.
                        if (isEdit)
                            break;
                        TextBox tbox = new TextBox();
                        if (_item.Type == 5)
                        {
                            tbox.AcceptsReturn = true;
                            tbox.Height = 130;
                            tbox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                        }
                        this.spItems.Children.Add(tbox);
                        if (results != null && results.Count() == 1)
                            tbox.Text = results.First().Result;
                        break;
                    case 6:
                        // For type 6, Options holds a number written from nudNumber by
                        // SaveQuestionnaireItem, and int.Parse reads it back.
                        this.spItems.Children.Add(new QuestionnaireDigitalOptions(isEdit, int.Parse(_item.Options),results));
                        break;
                }
            }

            if (!isEdit)//SetReadMode
            {
                this.spAction.Visibility = System.Windows.Visibility.Collapsed;
                this.tbQuestion.Visibility = System.Windows.Visibility.Collapsed;
                this.tbHelp.Visibility = System.Windows.Visibility.Collapsed;
                this.cbRequired.Visibility = System.Windows.Visibility.Collapsed;
                this.lbRequired.Visibility = System.Windows.Visibility.Collapsed;
                this.lbType.Visibility = System.Windows.Visibility.Collapsed;
                this.cbType.Visibility = System.Windows.Visibility.Collapsed;

                // With the edit-only controls collapsed, the question text, help text and answer
                // area are widened across both columns.
                this.lblQuestion.SetValue(Grid.ColumnSpanProperty, 2);
                this.lblQuestion.Text = string.Format("{0}. {1}",_item.SerialNo, _item.Question); 
                if (string.IsNullOrEmpty(_item.HelpText))
                    this.lblHelp.Visibility = Visibility.Collapsed;
                else
                {
                    this.lblHelp.Text = string.Format("({0})", _item.HelpText);
                    this.lblHelp.HorizontalAlignment =  HorizontalAlignment.Left;
                    this.lblHelp.SetValue(Grid.ColumnSpanProperty, 2);
                }

                this.lblQuestion.HorizontalAlignment = HorizontalAlignment.Left;
                this.spItems.SetValue(Grid.ColumnProperty, 0);
                this.spItems.SetValue(Grid.ColumnSpanProperty, 2);
                this.spItems.Margin = new Thickness(0, 0, 24, 0);

                if (_item.IsRequired)
                {
                    this.lblStar.Visibility = Visibility.Visible;
                    this.lblQuestion.Margin = new Thickness(10, 0, 0, 0);
                }
            }
            _panel = panel;
            _hasLoaded = true;
        }

        internal List<string> GetQuestionnaireItemAnswer()
        {
            List<string> answers = new List<string>();
            
            switch (_item.Type)
            {
                case 1:
                case 2:
                    // Each option control gives its Answer, and an empty answer counts as not
                    // chosen.
                    foreach (QuestionnaireOptionControl crl in this.spItems.Children)//总是处于填写状态
                    {
                        string answer = crl.Answer;
                        if (!string.IsNullOrEmpty(answer))
                        {
                            // An answer that is only the marker text, with nothing else, raises
                            // the error naming this item's serial number.
                            if (answer.Replace("ques_opton_oter", string.Empty) == string.Empty)
                                throw new Exception(string.Format(MainResource.QuestionnaireItemControl_xaml_1, _item.SerialNo));

                            answers.Add(answer);
                        }
                    }
        	        break;
                case 3:
                    // In fill mode the constructor puts the combo box at index 0 for type 3, and
                    // this cast relies on that.
                    ComboBox cbox = (ComboBox)this.spItems.Children[0];//总是处于填写状态
                    if(cbox.SelectedItem != null)
                        answers.Add((string)cbox.SelectedItem);
        	        break;
                case 4:
                case 5:
                    TextBox tbox = (TextBox)this.spItems.Children[0];//总是处于填写状态
                    if(!string.IsNullOrWhiteSpace(tbox.Text))
                        answers.Add(tbox.Text);
        	        break;
                case 6:
                    string answer1 = ((QuestionnaireDigitalOptions)this.spItems.Children[0]).Answer;
                    if (!string.IsNullOrWhiteSpace(answer1))
                        answers.Add(answer1);
        	        break;
            }

            // Whatever the type, a required item with no collected answer throws instead of
            // returning an empty list.
            if (answers.Count == 0 && _item.IsRequired)
                throw new Exception(string.Format(MainResource.QuestionnaireItemControl_xaml_2, _item.SerialNo));

            return answers;
        }

        /// <summary>
        /// 外部接口，保存时的调用
        /// </summary>
        internal void SaveQuestionnaireItem()
        {
            
            // The serial number is set first, from this control's 1-based position in the shared
            // panel, so the error messages below show the current position. Saving each item after
            // moves renumbers them in display order.
            _item.SerialNo = _panel.Children.IndexOf(this) + 1;//更新序号
            
            if (string.IsNullOrWhiteSpace(_item.Question))
                throw new Exception(string.Format(MainResource.QuestionnaireItemControl_xaml_3, _item.SerialNo));

            if (_item.Type == 0)
                throw new Exception(string.Format(MainResource.QuestionnaireItemControl_xaml_4, _item.SerialNo));

            // Options is rebuilt from scratch, so types 4 and 5 save an empty string.
            _item.Options = string.Empty;
            switch (_item.Type)
            {
                case 1:
                case 2:
                case 3:
                    int optionIndex=0;
                    foreach (QuestionnaireOptionControl crl in this.spItems.Children)
                    {
                        optionIndex++;
                        string option = crl.Option;
                        if (string.IsNullOrWhiteSpace(option))
                            throw new Exception(string.Format(MainResource.QuestionnaireItemControl_xaml_5, _item.SerialNo, optionIndex));

                        // The trailing '\f' after every option matches the constructor, which
                        // drops the last split element.
                        _item.Options += option + '\f';//更新选项
                    }
        	        break;
                case 6:
                    _item.Options=((QuestionnaireDigitalOptions)this.spItems.Children[0]).nudNumber.Value.ToString();
        	        break;
            }
        }
      
        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // The last remaining item can't be removed; a message is shown instead.
            if (_panel.Children.Count > 1)
            {
                _panel.Children.Remove(this);//从UI中移除
                // The item is taken out of both the panel and its questionnaire's item collection,
                // keeping the two in step.
                _item.OT_Questionnaire.OT_QuestionnaireItem.Remove(_item);//从数据模型中移除
            }
            else
            {
                CommonHelper.ShowMsg(MainResource.QuestionnaireItemControl_xaml_6, MainResource.QuestionnaireItemControl_xaml_7);
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The new item belongs to the same questionnaire and opens in edit mode with empty
            // Options, so it shows no options until a type is chosen.
            QuestionnaireItemControl crl = new QuestionnaireItemControl(new OT_QuestionnaireItem { OT_Questionnaire = _item.OT_Questionnaire },_panel);

            int index = _panel.Children.IndexOf(this);

            // When this control is last, Add appends; otherwise the new item goes right after it.
            if (index == _panel.Children.Count - 1)
                _panel.Children.Add(crl);
            else
                _panel.Children.Insert(index + 1, crl);
        }

        private void Goup_Click(object sender, RoutedEventArgs e)
        {
            int index = _panel.Children.IndexOf(this);
            if (index > 0)
            {
                _panel.Children.Remove(this);
                _panel.Children.Insert(index - 1, this);
            }
        }

        private void Godown_Click(object sender, RoutedEventArgs e)
        {
            int index = _panel.Children.IndexOf(this);

            // After Remove the count drops by one. With three items and this one at index 1, the
            // count becomes 2, index 1 equals the new last index, and Add puts it at position 2.
            if (index < _panel.Children.Count - 1)
            {
                _panel.Children.Remove(this);
                if (index == _panel.Children.Count - 1)
                    _panel.Children.Add(this);
                else
                    _panel.Children.Insert(index + 1, this);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_hasLoaded)
            {
                this.spItems.Children.Clear();
                // SelectedValue is cast to the int type code, and spItems is rebuilt with three
                // blank options, the third flagged as last.
                int index = (int)((ComboBox)sender).SelectedValue;
                DateTime dt = DateTime.Now;
                switch (index)
                {
                    case 1:
                    case 3:
                        // Only type 1 gets a shared group name built from the time; type 3 passes
                        // null.
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, false, false, true, index == 1 ? string.Format("gn_{0:HH_mm_ss}", dt) : null,"", null));
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, false, false, true, index == 1 ? string.Format("gn_{0:HH_mm_ss}", dt) : null, "", null));
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, true, false, true, index == 1 ? string.Format("gn_{0:HH_mm_ss}", dt) : null, "", null));
                        break;
                    case 2:
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, false, false, false,null,"", null));
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, false, false, false, null, "", null));
                        this.spItems.Children.Add(new QuestionnaireOptionControl(true, true, false, false, null, "", null));
                        break;
                    case 6:
                        // Type 6 starts with 10 as its number; types 4 and 5 leave spItems empty.
                        this.spItems.Children.Add(new QuestionnaireDigitalOptions(true,10, null));
                        break;
                }
            }
        }
    }
}
