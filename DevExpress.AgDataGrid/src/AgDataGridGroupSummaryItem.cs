/*
 * Wraps a summary item together with one computed group value so it can be shown in a group row.
 * The constructor formats the value once, using the item's DisplayFormat. ToString then joins the
 * summary type, display name and formatted value, or uses the item's Title and the value when a
 * Title is set. The FieldName and SummaryType setters hand their assignment to the wrapped item
 * through DelayedExecute instead of assigning it immediately.
 */
using System;
using DevExpress.Data;

namespace DevExpress.AgDataGrid {
	public class AgDataGridGroupSummaryItem {
		public string DisplayName { get; private set; }
		public string FieldName {
			get { return SummaryItem.FieldName; }
			set { this.DelayedExecute(() => SummaryItem.FieldName = value); }
		}
		public string Value { get; private set; }
		public string SummaryType {
			get { return SummaryItemTypeToString(SummaryItem.SummaryType); }
			set { this.DelayedExecute(() => SummaryItem.SummaryType = StringToSummaryItemType(value)); }
		}
		protected AgDataGridSummaryItem SummaryItem { get; set; }
		public AgDataGridGroupSummaryItem(AgDataGridSummaryItem summaryItem, object value, string displayName) {
			this.SummaryItem = summaryItem;
			this.Value = ConvertToString(value);
			this.DisplayName = displayName;
		}
		protected virtual string SummaryItemTypeToString(SummaryItemType st) {
			return Enum.GetName(typeof(SummaryItemType), st);
		}
		/// <summary>
		/// Without a DisplayFormat the raw ToString text is used. With one, the value is first
		/// formatted as a decimal when it converts to one. If the conversion throws, a DateTime
		/// gets the same format and any other value falls back to ToString.
		/// </summary>
		protected virtual string ConvertToString(object value) {
			if(string.IsNullOrEmpty(SummaryItem.DisplayFormat))
				return value.ToString();
			decimal decaimalValue = 0;
			try {
				decaimalValue = System.Convert.ToDecimal(value);
			}
			catch {
				return (value as DateTime?) == null ? value.ToString() : ((DateTime)value).ToString(SummaryItem.DisplayFormat);
			}
			return decaimalValue.ToString(SummaryItem.DisplayFormat);
		}
		protected virtual SummaryItemType StringToSummaryItemType(string value) {
			// Parsing ignores case, so "sum" and "Sum" give the same member. An unknown name makes
			// Enum.Parse throw.
			return (SummaryItemType)Enum.Parse(typeof(SummaryItemType), value, true);
		}
		public override string ToString() {
			// Example: SummaryType "Sum", DisplayName "Price" and Value "10" give "Sum(Price)=10".
			// With Title "Total: " the result is "Total: 10".
			return string.IsNullOrEmpty(SummaryItem.Title) ? string.Format("{0}({1})={2}", SummaryType, DisplayName, Value) : string.Format("{0}{1}", SummaryItem.Title, Value);
		}
	}
}
