/*
 * Formula editor whose text is checked by a JavaScript function in the hosting page. The item
 * names either start empty and grow through AddItem, or are loaded, ordered by Number, from a
 * base-data entity before the initial formula is assigned. Each text change runs Validate, which
 * first turns every known item name into the literal 1 with ConvertExp and stores the outcome in
 * IsFormulaValid. Buttons and list double-clicks insert digits, operators, declarations, code
 * blocks, items and functions at the caret.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Windows.Browser;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using System.Linq;

#endregion

namespace EVTARIA.BPMN.Define
{
    public partial class FormulaEditor : UserControl
    {
        /// <summary>
        /// Names the formula may reference; in the loading constructor this stays null until the
        /// load succeeds.
        /// </summary>
        private List<string> _items;

        public FormulaEditor()
        {
            this.InitializeComponent();
            this._items = new List<string>();
            this.lbItems.ItemsSource = this._items;
            this.IsFormulaValid = true;
        }
        public FormulaEditor(int entityId, string formula)
        {
            this.InitializeComponent();
            EntityContext context = new EntityContext();

            EntityQuery<BuziBaseDataEntity> query = context.GetBaseDataEntityByIDQuery(entityId, false);

            context.Load(query,
                lo =>
                {
                    // On a failed load the item list is left untouched but the formula is still
                    // assigned, so it is validated without any name substitution.
                    if (!lo.HasError)
                    {
                        this._items = new List<string>();
                        foreach (BuziBaseDataEntity ba in lo.Entities.OrderBy(b => b.Number))
                        {
                            this._items.Add(ba.Name);
                        }
                        this.lbItems.ItemsSource = this._items;
                    }
                    // The formula is set inside the callback, so its first validation only happens
                    // once the item names are known.
                    this.Formula = formula;
                }, null);
        }
        #region Properties
        public string Formula
        {
            get { return this.tbFormula.Text; }
            set
            {
                this.tbFormula.Text = value;
                this.Validate();
            }
        }
        public bool IsFormulaValid { get; set; }
        #endregion
        #region Methods
        public void AddItem(string item)
        {
            if (!this._items.Contains(item))
            {
                this._items.Add(item);
                // List<string> raises no change notifications, so the source is detached and
                // reattached to make the ListBox show the new entry.
                this.lbItems.ItemsSource = null;
                this.lbItems.ItemsSource = this._items;
            }
        }
        public void AddFunc(string func, string note)
        {
            TextBlock tb = new TextBlock();
            tb.Text = func;
            tb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tb.SetValue(ToolTipService.ToolTipProperty, note);
            this.lbFuncs.Items.Add(tb);
        }
        #endregion

        #region Events
        private void tbFormula_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.Validate();
        }
        private void Validate()
        {
            // An empty formula counts as valid and clears the result without calling the script.
            if (this.tbFormula.Text == string.Empty)
            {
                this.tbResult.Text = string.Empty;
                this.IsFormulaValid = true;
                return;
            }
            // The script's result is treated as an error message unless it is empty, in which case
            // a fixed success text is shown.
            object content = HtmlPage.Window.Invoke("EvalExpress", this.ConvertExp(this.tbFormula.Text));
            string result = content.ToString();
            if (result == string.Empty)
            {
                this.tbResult.Text = "表达式正确";
                this.IsFormulaValid = true;
                return;
            }
            this.tbResult.Text = result;
            this.IsFormulaValid = false;
        }
        private string ConvertExp(string exp)
        {
            if (this._items != null)
            {
                foreach (string item in this._items)
                {
                    // The pattern needs one non-alphanumeric character on each side of the name,
                    // so with item Price the text " Price * 2 " becomes " 1 * 2 "; a name at the
                    // very start or end of the text has no such neighbour and is left as is.
                    Regex reg = new Regex("[^0-9|a-z|A-Z](" + Regex.Escape(item) + ")[^0-9|a-z|A-Z]");
                    MatchCollection mc = reg.Matches(exp);
                    foreach (Match m in mc)
                    {
                        string tmp = m.Value.Replace(item, "1");
                        // The whole match, including its two neighbouring characters, is replaced
                        // everywhere it occurs in exp.
                        exp = exp.Replace(m.Value, tmp);
                    }
                }
            }
            return exp;
        }
        private void DigitalButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.tbFormula.SelectedText = ((Button)sender).Content.ToString();
            this.tbFormula.Focus();
        }
        private void BasicButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.tbFormula.SelectedText = string.Format(" {0} ", ((Button)sender).Content);
            this.tbFormula.Focus();
        }
        private void VarButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int type = Convert.ToInt32(((Button)sender).Tag);
            switch (type)
            {
                case 1:
                    // Tags 1, 2 and 3 prepend a number, string or date declaration on its own line
                    // at the top of the formula; any other tag changes nothing.
                    this.tbFormula.Text = "var num=0.0;\r\n" + this.tbFormula.Text;
                    break;
                case 2:
                    this.tbFormula.Text = "var str='';\r\n" + this.tbFormula.Text;
                    break;
                case 3:
                    this.tbFormula.Text = "var dat=new Date();\r\n" + this.tbFormula.Text;
                    break;
            }
            this.tbFormula.Focus();
        }
        private void BlockButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int type = Convert.ToInt32(((Button)sender).Tag);
            switch (type)
            {
                case 1:
                    // Tags 1 to 4 insert an if, if/else, if/else if/else or for template at the
                    // caret, with a condition or length placeholder left for the user to replace.
                    this.tbFormula.SelectedText = "\r\nif (判断条件)\r\n{\r\n    \r\n}\r\n";
                    break;
                case 2:
                    this.tbFormula.SelectedText = "\r\nif (判断条件)\r\n{\r\n    \r\n}\r\nelse\r\n{\r\n    \r\n}\r\n";
                    break;
                case 3:
                    this.tbFormula.SelectedText = "\r\nif (判断条件)\r\n{\r\n    \r\n}\r\nelse if (判断条件)\r\n{\r\n    \r\n}\r\nelse\r\n{\r\n    \r\n}\r\n";
                    break;
                case 4:
                    this.tbFormula.SelectedText = "\r\nfor (var i=0; i<长度; i++)\r\n{\r\n    \r\n}\r\n";
                    break;
            }
            this.tbFormula.Focus();
        }
        private void lbItems_DblClick(object sender, System.EventArgs e)
        {
            string item = this.lbItems.SelectedItem.ToString();
            // An item matching one of the four delimiter patterns, such as --name-- or %%name%%,
            // is wrapped in single quotes; either way it is padded with spaces, which gives
            // ConvertExp the neighbouring characters it needs.
            bool noStr = IsStr(item, "--[^-]+--")
                || IsStr(item, "%%[^%]+%%")
                || IsStr(item, "&&[^&]+&&")
                || IsStr(item, "//[^/]+//");
            this.tbFormula.SelectedText = string.Format(" {0}{1}{0} ",
                noStr ? "'" : string.Empty, item);
            this.tbFormula.Focus();
        }
        /// <summary>
        /// 字符串是否符合某个正则表达式
        /// </summary>
        /// <param name="text">要校验的字符串</param>
        /// <param name="pattern">模式</param>
        private static bool IsStr(string text, string pattern)
        {
            Regex reg = new Regex(pattern);
            return reg.Match(text).Length > 0;
        }
        private void lbFuncs_DblClick(object sender, System.EventArgs e)
        {
            TextBlock tb = (TextBlock)this.lbFuncs.SelectedItem;
            this.tbFormula.SelectedText = string.Format(" {0} ", tb.Text);
            this.tbFormula.Focus();
        }
        #endregion
    }
}
