/*
 * Wraps a keyboard handler as a keyboard handler service whose CreateContext supplies a boxed
 * false as the context object.
 */
namespace DevExpress.AgDataGrid {
	using DevExpress.Utils.KeyboardHandler;
	using DevExpress.Services.Implementation;
	public class AgDataGridKeyboardHandlerService : KeyboardHandlerService {
		public AgDataGridKeyboardHandlerService(KeyboardHandler handler)
			: base(handler) {
		}
		public override object CreateContext() {
			return false;
		}
	}
}
