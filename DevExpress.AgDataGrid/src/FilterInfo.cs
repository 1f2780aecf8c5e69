/*
 * Pairs a filter criteria tree with optional display text, using the text shown to users as the
 * fallback-aware basis for equality, hashing and ToString. Empty is a shared instance with null
 * criteria and the localized empty-filter description.
 */
using System;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.AgDataGrid.Localization;
namespace DevExpress.AgDataGrid {
	#region FilterInfo
	public class FilterInfo {
		CriteriaOperator fFilterCriteria;
		string displayText;
		public static string EmptyDescription { get { return AgDataGridLocalizer.GetString(AgDataGridStringId.FilterPanelEmptyFilter); } }
		static FilterInfo empty;
		/// <summary>
		/// Created on first access and cached; ResetEmpty clears the cache so the next access
		/// rebuilds it and reads the localized description again.
		/// </summary>
		public static FilterInfo Empty {
			get {
				if(empty == null)
					empty = new FilterInfo();
				return empty;
			}
		}
		internal static void ResetEmpty() {
			empty = null;
		}
		public FilterInfo(CriteriaOperator filter, string displayText) {
			this.fFilterCriteria = filter;
			this.displayText = displayText;
		}
		public FilterInfo(CriteriaOperator filter) : this(filter, string.Empty) { }
		public FilterInfo(string filterString, string displayText) : this(CriteriaOperator.TryParse(filterString), displayText) { }
		public FilterInfo(string filterString) : this(filterString, string.Empty) { }
		public FilterInfo() : this((CriteriaOperator)null, EmptyDescription) { }
		public bool Equals(FilterInfo filter) {
			// DisplayText falls back to FilterString, so an instance without text equals one whose
			// text matches the serialized criteria.
			if(!Object.Equals(filter.FilterCriteria, FilterCriteria) || filter.DisplayText != DisplayText) return false;
			return true;
		}
		public string FilterString {
			get { return CriteriaOperator.ToString(FilterCriteria); }
		}
		public CriteriaOperator FilterCriteria {
			get { return fFilterCriteria; }
		}
		public string DisplayText {
			get {
				// Null or empty text shows the serialized criteria instead.
				if(string.IsNullOrEmpty(displayText)) return FilterString;
				return displayText;
			}
		}
		public virtual object Clone() {
			// Passing the effective DisplayText means a clone stores the fallback string
			// explicitly.
			return new FilterInfo(CriteriaOperator.Clone(FilterCriteria), DisplayText);
		}
		public override string ToString() {
			return DisplayText;
		}
		public override bool Equals(object obj) {
			FilterInfo objInfo = obj as FilterInfo;
			if (objInfo == null) return false;
			return Equals(objInfo);
		}
		public override int GetHashCode() {
			// Hashing only DisplayText stays consistent with Equals, since equal instances share
			// DisplayText.
			return (DisplayText ?? string.Empty).GetHashCode();
		}
		protected internal bool IsEditing { get; set; }
	}
	#endregion
}
