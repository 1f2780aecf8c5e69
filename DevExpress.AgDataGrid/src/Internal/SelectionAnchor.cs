/*
 * Keeps the anchor cell of a selection and extends the selection from it to another cell. Each
 * ContinueSelect first restores the rows saved by the previous call. It then reads the anchor's
 * own selected state and applies it over the rectangle between the anchor and the target. With
 * areaSelection, the rectangle's prior state is saved first, so moving the target again undoes the
 * previous area before the new one is drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Data;

namespace DevExpress.AgDataGrid.Internal
{
    internal class SelectionAnchor
    {
        GridCell location;
        /// <summary>
        /// Snapshot of row selection inside the last area, restored before the next area is
        /// applied; it is null after Set.
        /// </summary>
        Dictionary<int, RowSelectionInfo> rowsState;
        /// <summary>
        /// When set, the anchor cell is inverted once, on the first area selection after Set.
        /// </summary>
        bool invertLocation;
        public GridCell Location { get { return location; } }
        bool IsSelected(Selection selection)
        {
            return Location != null && selection.IsSelectedInternal(Location.Column, Location.RowHandle);
        }
        public void Set(GridCell location)
        {
            Set(location, false);
        }
        internal void Set(GridCell location, bool invert)
        {
            this.location = location;
            // A new anchor discards the old snapshot, so nothing from the earlier area is
            // restored.
            RowsState = null;
            this.invertLocation = invert;
        }
        Dictionary<int, RowSelectionInfo> RowsState { get { return rowsState; } set { rowsState = value; } }
        public void ContinueSelect(GridCell cell, Selection selection, bool areaSelection)
        {
            // Undoes the previous call's area before applying the new one; on the first call after
            // Set, RowsState is null.
            selection.RestoreState(RowsState);
            if (invertLocation)
            {
                if (areaSelection)
                {
                    selection.InvertSelect(Location.Column, Location.RowHandle);
                    invertLocation = false;
                }
            }
            // The anchor's state, read after any inversion, decides whether the area is selected
            // or cleared.
            bool select = IsSelected(selection);
            Rectangle rect = selection.GetVisualArea(Location, cell);
            // Area selection copies the anchor's state and saves the area first. Otherwise the
            // area gets the opposite of the anchor's state and no new snapshot is taken.
            if (areaSelection)
            {
                RowsState = selection.GetState(rect);
                selection.SetVisualSelected(rect, select);
            }
            else
                selection.SetVisualSelected(rect, !select);
        }
    }
}
