/*
 * Builds the mobile list of flows that the current user may start. On every load it sets the title
 * and fills the placeholder with a table. Flows are grouped under header rows, and each flow is
 * shown as a clickable block of icon and name. The click calls the client-side StartNewFlow with
 * the flow ID and form ID.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class StartFlow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = string.Format("{0} - 发起流程", Properties.Settings.Default.ProductName);
            LoadFlows();
        }

        /// <summary>
        /// Only a signed-in user whose ID is greater than 1 gets a list; otherwise the placeholder
        /// and lbInfo stay untouched.
        /// </summary>
        private void LoadFlows()
        {
            Sys_User user = SessionHelper.CurrentUser;
            if (user != null && user.ID > 1)
            {
                EntityService service = new EntityService();
                var query = service.GetReleasedFM_Flow(user.ID, false);

                string last = string.Empty;
                Table tblFlows = new Table();
                tblFlows.Width = System.Web.UI.WebControls.Unit.Percentage(100);
                TableCell cell = null;
                // A header row and a fresh content cell are opened only when AfterMethodName
                // differs from the previous flow's value. So only consecutive flows with equal
                // values share one cell. For example, the sequence A, A, B, A yields three groups.
                // The first flow always opens a group, because last starts as the empty string, so
                // cell is never null when used.
                foreach (FM_Flow flow in query)
                {
                    string group = flow.AfterMethodName;
                    if (group != last)
                    {
                        TableRow groupRow = new TableRow();
                        tblFlows.Rows.Add(groupRow);
                        Label lab = new Label { Text = group, CssClass = "Group" };
                        TableCell cellGroup = new TableCell();
                        cellGroup.Controls.Add(lab);
                        groupRow.Cells.Add(cellGroup);

                        last = group;

                        TableRow row = new TableRow();
                        tblFlows.Rows.Add(row);
                        cell = new TableCell();
                        row.Cells.Add(cell);
                    }
                    cell.Controls.Add(CreateFlowBlock(flow));
                }

                this.phFlows.Controls.Add(tblFlows);
                lbInfo.Text = string.Format("发起流程 ({0}):", query.Count());
            }
        }

        /// <summary>
        /// Returns a small left-aligned table: an optional 32-pixel icon row, then a centred row
        /// with the name. The whole table carries the onclick handler.
        /// </summary>
        private Table CreateFlowBlock(FM_Flow flow)
        {
            Table tbl = new Table();
            tbl.Attributes.Add("align", "left");

            // The icon row is added only when Icon holds at least one byte. The image is then
            // fetched from the download handler by flow ID, not embedded.
            if (flow.Icon != null && flow.Icon.Length > 0)
            {
                Image img = new Image();
                img.Width = System.Web.UI.WebControls.Unit.Pixel(32);
                img.ImageUrl = "../FileUpload/FileDownload.ashx?flowicon=1&id=" + flow.ID;

                TableCell cellImg = new TableCell();
                cellImg.Controls.Add(img);
                cellImg.Attributes.Add("align", "center");

                TableRow rowImage = new TableRow();
                rowImage.Cells.Add(cellImg);
                tbl.Rows.Add(rowImage);
            }

            TableRow row = new TableRow();
            TableCell cell = new TableCell();
            // The name is wrapped in nobr so it does not break across lines inside the block.
            cell.Controls.Add(new Label { Text = string.Format("<nobr>{0}</nobr>", flow.Name), CssClass="flow" });
            row.Cells.Add(cell);
            cell.Attributes.Add("align", "center");
            tbl.Rows.Add(row);
            tbl.Attributes.Add("onclick", string.Format("StartNewFlow({0},{1})", flow.ID, flow.FormID));

            return tbl;
        }
    }
}
