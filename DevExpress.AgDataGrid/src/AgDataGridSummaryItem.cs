/*
 * Describes one summary (aggregate type, source field, display column, format and title) and
 * renders its computed value as text. The FieldName, DisplayFormat, SummaryType, ShowInColumn and
 * Title setters skip unchanged values. On a real change they notify the owning
 * IAgDataGridSummaryOwner attached through SetOwner; with no owner the change is silent. The
 * computed value comes from an attached data-layer SummaryItem. ToString joins a title with that
 * value after optional numeric formatting.
 */
using System;
using DevExpress.Data;
using System.ComponentModel;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid {
    public class AgDataGridSummaryItem : AgDataGridOwnedObject {
        string displayFormat;
        string fieldName;
        string showInColumn;
        string title;
        SummaryItemType summaryType;
        public AgDataGridSummaryItem() { }
        /// <summary>
        /// ShowInColumn defaults to empty, which means the summary is shown under its own field's
        /// column.
        /// </summary>
        public AgDataGridSummaryItem(SummaryItemType summaryType, string fieldName)
            : this(summaryType, fieldName, string.Empty) {
        }
        public AgDataGridSummaryItem(SummaryItemType summaryType, string fieldName, string showInColumn) {
            this.fieldName = fieldName;
            this.summaryType = summaryType;
            this.showInColumn = showInColumn;
        }

        #region public properties

        [ DescriptionAttribute("Gets or sets the name of a data source field whose values are used for summary calculation.")]
        public string FieldName {
            get { return fieldName; }
            set {
                if(fieldName == value)
                    return;
                fieldName = value;
                this.OnSummaryItemChanged();
            }
        }
        [ DescriptionAttribute("Gets or sets the pattern used to format the summary value.")]
        public string DisplayFormat {
            get { return displayFormat; }
            set {
                if(value == displayFormat)
                    return;
                displayFormat = value;
                this.OnSummaryItemChanged();
            }
        }
        [ DescriptionAttribute("Gets or sets the aggregate function type.")]
        public SummaryItemType SummaryType {
            get { return summaryType; }
            set {
                if(summaryType == value)
                    return;
                summaryType = value;
                this.OnSummaryItemChanged();
            }
        }
        [ DescriptionAttribute("Gets or sets a column in whose footer the summary will be displayed.") ]
        public string ShowInColumn {
            get { return showInColumn; }
            set {
                if(showInColumn == value)
                    return;
                showInColumn = value;
                this.OnSummaryItemChanged();
            }
        }
        [ DescriptionAttribute("Gets or sets the summary item's title.")]
        public string Title {
            get { return title; }
            set {
                if(title == value)
                    return;
                title = value;
                this.OnSummaryItemChanged();
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Declared with new, so this field-by-field comparison runs only when the static type is
        /// AgDataGridSummaryItem; calls made through object use the inherited Equals.
        /// </summary>
        public new bool Equals(object obj) {
            AgDataGridSummaryItem item = obj as AgDataGridSummaryItem;
            if(item == null) return false;
            if (item.DisplayFormat != this.DisplayFormat
                || item.FieldName != this.FieldName
                || item.ShowInColumn != this.ShowInColumn
                || item.Title != this.Title
                || item.SummaryType != this.SummaryType) return false;
            return true;
        }
        public new int GetHashCode() {
            return base.GetHashCode();
        }
        public object GetSummaryValue() {
            // With no data-layer item attached the value is null.
            object res = this.SummaryItem != null ? this.SummaryItem.SummaryValue : null;
            if(!string.IsNullOrEmpty(DisplayFormat)) {
                res = Convert.ToDouble(res).ToString(DisplayFormat);
            }
            return res;
        }
        public override string ToString() {
            object val = GetSummaryValue();
            string valStr = val != null ? val.ToString() : string.Empty;
            // Only a null Title falls back to the default; an empty Title suppresses the prefix.
            // Example: a Sum of 10 with no title and no format gives the localized Sum text, then
            // ": 10".
            string title = Title == null ? GetDefaultTitle() : Title;
            return title + valStr;
        }
        #endregion

        #region protected members
        protected virtual string GetDefaultTitle() {
            // Maps the summary type to the string id with the same name, ignoring case, and
            // appends ": ". A summary type with no matching string id makes Enum.Parse throw.
            return AgDataGridLocalizer.GetString((AgDataGridStringId)Enum.Parse(typeof(AgDataGridStringId), this.SummaryType.ToString(), true)) + ": ";
        }
        #endregion

        #region internal members
        protected internal IAgDataGridSummaryOwner Owner { get; set; }
        protected internal DevExpress.Data.SummaryItem SummaryItem { get; set; }
        protected virtual void OnSummaryItemChanged() {
            if (Owner == null) return;
            Owner.OnSummaryItemChanged();
        }
        /// <summary>
        /// A non-empty ShowInColumn overrides the field for display. Example: with FieldName
        /// "Price" and ShowInColumn "Total", the summary is shown in "Total" but not in "Price",
        /// while IsInColumn("Price") stays true.
        /// </summary>
        protected internal bool IsShownInColumn(string columnName) {
            if(!string.IsNullOrEmpty(this.ShowInColumn))
                return this.ShowInColumn == columnName;
            return this.FieldName == columnName;
        }
        protected internal bool IsInColumn(string columnName) {
            return this.FieldName == columnName;
        }
        /// <summary>
        /// An owner that does not implement IAgDataGridSummaryOwner leaves Owner null, so later
        /// changes raise no notification.
        /// </summary>
        protected internal override void SetOwner(object value) {
            Owner = value as IAgDataGridSummaryOwner;
        }   
        #endregion
    }
}
