/*
 * Automation peer for a grid row that reports the row's state as item status and its row type as
 * item type, both as enum names.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace DevExpress.AgDataGrid.UIAutomation {
    public class AgDataGridRowAutomationPeer: AgFrameworkElementAutomationPeer {
        public AgDataGridRowAutomationPeer(AgDataGridRowBase row) : base(row) { }
        /// <summary>
        /// The cast holds because the constructor accepts only a row.
        /// </summary>
        protected AgDataGridRowBase Row { get { return (AgDataGridRowBase)Elem; } }
        protected override string GetItemStatusCore() {
            return Row.State.ToString();
        }
        protected override string GetItemTypeCore() {
            return Row.RowType.ToString();
        }
    }
}
