/*
 * Turns a data column into a grid column. The constructor creates the grid column through an
 * overridable factory and copies the field name and read-only flag. When asked, it also applies
 * the bound column's attributes: editing, visibility, order, header text and tooltip.
 */
using System.ComponentModel;
using DevExpress.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Data;

namespace DevExpress.AgDataGrid {
    public class AgDataGridColumnBuilder {
        public AgDataGridColumn GridColumn { get; set; }
        protected internal DataColumn DataColumn { get; set; }
        protected internal DataColumnBound DataColumnBound { get { return DataColumn as DataColumnBound; } }
        protected internal DataColumnAttributes DataAttributes { get { return DataColumnBound.Attributes; } }
        /// <summary>
        /// DataColumn is assigned before CreateGridColumn runs, so an override can already read it.
        /// </summary>
        public AgDataGridColumnBuilder(DataColumn dataColumn, bool applyAttributes) {
            DataColumn = dataColumn;
            GridColumn = CreateGridColumn();
            GridColumn.FieldName = DataColumn.Name;
            GridColumn.ReadOnly = DataColumn.ReadOnly;
            if(applyAttributes) ApplyDataAttributes();
        }
        protected virtual AgDataGridColumn CreateGridColumn() {
            return new AgDataGridColumn();
        }
        void ApplyDataAttributes() {
            // Columns that are not DataColumnBound carry no attributes; returning here keeps
            // DataAttributes from dereferencing null.
            if(DataColumnBound == null) return;
            GridColumn.AllowEditing = DataAttributes.AllowEdit.ToDefaultBoolean();
            // A column is hidden only when AutoGenerateField is explicitly false; unset or true
            // both leave it visible.
            bool visible = !DataAttributes.AutoGenerateField.HasValue ||
                (DataAttributes.AutoGenerateField.HasValue && DataAttributes.AutoGenerateField.Value);
            // Without an Order the index is int.MaxValue; with Order 2 it is 2.
            int visibleIndex = DataAttributes.Order.HasValue ? DataAttributes.Order.Value : int.MaxValue;
            GridColumn.SetVisibilityProperties(visible, visibleIndex);
            GridColumn.HeaderContent = DataAttributes.ShortName;
            GridColumn.HeaderToolTip = DataAttributes.Description;
        }
    }
}
