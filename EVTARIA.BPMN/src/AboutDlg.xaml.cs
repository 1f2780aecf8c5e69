/*
 * Fills the about dialog by putting a version, the current year and the company name into format
 * text from the markup, and shows the given link and product name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
#region 自动添加有关程序集版本信息的引用
using EVTARIA.BPMN.Resource;
#endregion

namespace EVTARIA.BPMN
{
    public partial class AboutDlg : Controls.ChildWindowEx
    {
        public AboutDlg(Uri url, string companyName, string pName)
        {
            InitializeComponent();
            lbUrl.Content = url.AbsoluteUri;
            lbUrl.NavigateUri = url;
            // The placeholders come from the markup text, so this must run after
            // InitializeComponent.
            tbVersion.Text = string.Format(tbVersion.Text, "6.5.0");
            tbName.Text = string.Format(tbName.Text, DateTime.Today.Year, companyName);
            tbPName.Text = pName;
        }
    }
}
