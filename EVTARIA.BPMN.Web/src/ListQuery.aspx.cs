/*
 * Declares the ListQuery page class, which takes its behaviour from BasePage and adds only an
 * empty load handler.
 */
using System;
using EVTARIA.Resource;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Cells;
using EVTARIA.BPMN.Common;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.Common.Web.UI;
using EVTARIA.BPMN.BLL;
using EVTARIA.Common.Utility;
using EVTARIA.Common.Data;
using EVTARIA.BPMN.Common.Com;
namespace EVTARIA.BPMN.Web
{
    public partial class ListQuery : BasePage
    {

        /// <summary>
        /// Runs on each page load but does no work, so nothing is loaded or bound here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
