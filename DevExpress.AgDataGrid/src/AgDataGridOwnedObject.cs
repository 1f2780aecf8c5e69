using System.Windows;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// An object that belongs to a grid (a column, a summary item): the grid hands itself over
	/// through SetOwner when the object joins one of its collections.
	/// </summary>
	public abstract class AgDataGridOwnedObject : DependencyObject {
		protected internal abstract void SetOwner(object value);
	}
}
