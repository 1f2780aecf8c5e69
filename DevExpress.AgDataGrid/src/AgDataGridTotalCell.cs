/*
 * A footer total cell for a grid column. The constructor builds a command that shows the
 * total-summary menu for the column's owning grid. A left mouse press runs that command, but only
 * when the owner has the footer menu enabled and the command is set. Measuring rounds the base
 * size up to whole units.
 */
using System;
using System.Windows;
using DevExpress.AgDataGrid.Commands;

namespace DevExpress.AgDataGrid
{
    public class AgDataGridTotalCell : AgColumnCellBase
    {
        #region Constructors /

        public AgDataGridTotalCell(AgDataGridColumn column)
            : base(column)
        {
            DefaultStyleKey = typeof(AgDataGridTotalCell);
            ShowTotalSummaryMenuCommand = new ShowTotalSummaryMenuCommand(Column.Owner as AgDataGrid, this);
            this.MouseLeftButtonDown += (d,e)=>
                {
                    if (!Column.Owner.IsFooterMenuEnabled) return;
                    if (ShowTotalSummaryMenuCommand == null) return;
                    ShowTotalSummaryMenuCommand.Execute();
                };
        }

        #endregion

        #region Properties /
        protected virtual ShowMenuCommandBase ShowTotalSummaryMenuCommand { get; set; }
        #endregion

        protected override Size MeasureOverride(Size availableSize)
        {
            var ret = base.MeasureOverride(availableSize);
            // Rounds up rather than to nearest, so a base size of 20.3 by 14.6 becomes 21 by 15
            // and never falls below what the content asked for.
            ret = new Size(Math.Ceiling(ret.Width), Math.Ceiling(ret.Height));
            return ret;
        }
    }
}
