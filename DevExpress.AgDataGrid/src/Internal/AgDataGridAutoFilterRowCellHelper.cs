/*
 * Wraps an auto-filter editor in a Border so it can serve as a cell, and unwraps it again.
 * GetEditor expects a cell built by CreateCell; any other element makes its casts throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace DevExpress.AgDataGrid.Internal {
	public static class AgDataGridAutoFilterRowCellHelper {
		public static FrameworkElement CreateCell(BaseEdit editor) {
			if(editor == null)
				throw new ArgumentNullException("editor");
			return new Border() {
				Child = editor
			};
		}
		public static BaseEdit GetEditor(FrameworkElement cell) {
			return (BaseEdit)((Border)cell).Child;
		}
	}
}
