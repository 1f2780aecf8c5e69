using System;
using System.Windows.Input;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// Runs a longer action (regrouping, a refresh) under the wait cursor.
	/// </summary>
	public static class AgVeil {
		public static void DoWait(Action action) {
			Cursor previous = Mouse.OverrideCursor;
			Mouse.OverrideCursor = Cursors.Wait;
			try {
				action();
			} finally {
				Mouse.OverrideCursor = previous;
			}
		}
	}
}
