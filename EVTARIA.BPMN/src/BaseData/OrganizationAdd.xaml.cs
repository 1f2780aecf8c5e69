/*
 * Dialog for entering HR_Organization records through a data form. InitUI builds a new record with
 * a parent, type and number, and hands it to the form in edit mode. With "continue" checked, OK
 * saves the record through the owning Organization's SaveOrg and starts a fresh record with the
 * same parent and type and the next number. Otherwise it closes with DialogResult true and leaves
 * the record in Organization for the caller. Cancel nulls it and closes with false. Both close
 * paths re-enable the application's root visual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ComponentModel.DataAnnotations;

namespace EVTARIA.BPMN.BaseData
{
    public partial class OrganizationAdd : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        public EVTARIA.BPMN.Web.EntityDataModel.HR_Organization Organization { get; set; }
        /// <summary>
        /// Owning list form; its SaveOrg stores each record in continue mode.
        /// </summary>
        Organization _listForm;
		
        public OrganizationAdd(Organization listForm, int? parentId)
        {
            InitializeComponent();
            _listForm = listForm;
            InitUI(parentId, null,null);
        }
        /// <summary>
        /// Increments only the last dot-separated segment: "01.02.7" splits into "01","02","7", the
        /// prefix becomes "01.02." and Number becomes "01.02.8"; "5" becomes "6". Leading zeros in
        /// that segment are lost ("01.009" gives "01.10"), and a non-numeric last segment leaves
        /// Number unset.
        /// </summary>
        private void InitUI(int? parentId,AD_OrganizationType orgType,string number)
        {
            Organization = new HR_Organization();
            Organization.ParentID = parentId;
            if (!string.IsNullOrEmpty(number))
            {
                var arr = number.Split('.');
                int tem;
                if (int.TryParse(arr[arr.Length - 1], out tem))
                {
                    if (arr.Length == 1)
                    {
                        Organization.Number = (tem + 1).ToString();
                    }
                    else
                    {
                        string str = string.Empty;
                        for (int i = 0; i < arr.Length - 1; i++)
                        {
                            str += arr[i] + ".";
                        }
                        Organization.Number = str + (tem + 1).ToString();
                    }
                }
            }
            Organization.AD_OrganizationType = orgType;
            this.dataForm.CurrentItem = Organization;
            this.dataForm.BeginEdit();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Commit first so the typed values are on Organization before validation checks them.
            this.dataForm.CommitEdit();
            if (this.dataForm.ValidateItem())
            {
                if (this.chkContinue.IsChecked == true)
                {
                    _listForm.SaveOrg(this.Organization);
                    // InitUI replaces Organization with a new object, so the record just handed to
                    // SaveOrg is not edited again.
                    InitUI(this.Organization.ParentID, this.Organization.AD_OrganizationType, this.Organization.Number);
                }
                else
                {
                    this.DialogResult = true;
                    Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                }
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Nulling the record tells the caller that nothing was entered.
            this.Organization = null;
            this.dataForm.CancelEdit();
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }
    }
}
