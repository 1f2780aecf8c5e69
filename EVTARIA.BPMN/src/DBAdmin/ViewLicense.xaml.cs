/*
 * Shows license details in a child window. The constructor starts an asynchronous license load;
 * its callback closes the window with a false result on a load error, on no records, or when the
 * first record has a positive ID. Otherwise it fills the fields from that record and finds the
 * product name by matching its product ID against renumbered entries of the supplied list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.Common;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.DBAdmin
{
    /// <summary>
    /// 类说明：查看许可证
    /// </summary>
    public partial class ViewLicense : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        /// <summary>
        /// 类说明：构造函数
        /// </summary>
        public ViewLicense(DBAdminContext context, List<NumberNameEntity> products)
        {
            this.InitializeComponent();

            // The load finishes after the constructor returns, so the fields stay empty until this
            // callback runs.
            context.Load<LicenseMan>(context.GetLicenseQuery(), lo =>
            {
                if (lo.HasError)
                {
                    DialogResult = false;
                    return;
                }
                if (lo.Entities == null || !lo.Entities.Any())
                {
                    CommonHelper.ShowMsg(Resource.MainResource.ViewLicense_xaml_1);
                    DialogResult = false;   
                    return;
                }
                var lm = lo.Entities.First();
                // Only a record with an ID of zero or less is displayed; a positive ID is appended
                // to the message shown before closing.
                if (lm.ID > 0)
                {
                    CommonHelper.ShowMsg(Resource.MainResource.ViewLicense_xaml_2 + lm.ID);
                    DialogResult = false;
                    return;
                }
                tbName.Text = lm.Company;
                tbAddress.Text = lm.Address;
                tbContactor.Text = lm.Contact;
                tbPhone.Text = lm.Phone;
                tbPDate.Text = lm.PurchaseDate.ToString("yyyy-MM-dd");
                tbUserCount.Text = lm.Amount.ToString();
                tbActiveAmount.Text = lm.ActiveAmount.ToString();
                tbSDate.Text = lm.FromDate.ToString("yyyy-MM-dd");
                // An end date in the year of DateTime.MaxValue is shown as blank.
                tbEDate.Text = lm.EndDate.Year == DateTime.MaxValue.Year ? string.Empty : lm.EndDate.ToString("yyyy-MM-dd");
                chkIsTry.IsChecked = lm.IsTry;

                List<NumberNameEntity> productDis = new List<NumberNameEntity>();
                int num = 1;
                // Kept products, for example IDs 1, 2, 4 and 6, get new IDs 1 to 4 in order, so a
                // ProductID of 3 matches original product 4; names keep only the text before the
                // first '('.
                foreach (var p in products.OrderBy(t => t.ID))
                {
                    if (p.ID < 3 || p.ID == 4 || p.ID == 6) 
                    {
                        productDis.Add(new NumberNameEntity() { ID = num++, Name = p.Name.Split('(')[0], Number = p.Number });
                    }
                }
                var sPro = productDis.FirstOrDefault(l => l.ID == lm.ProductID);
                // This fallback text is shown when no renumbered product matches the record's
                // product ID.
                tbProduct.Text = sPro == null ? "任意产品" : sPro.Name;
            }, null);
        }
    }
}
