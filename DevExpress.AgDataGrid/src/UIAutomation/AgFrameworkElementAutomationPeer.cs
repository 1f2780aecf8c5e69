/*
 * Base automation peer that keeps its element and reports the element's runtime type name as its
 * class name.
 */
using System.Windows;
using System.Windows.Automation.Peers;

namespace DevExpress.AgDataGrid.UIAutomation {
    public class AgFrameworkElementAutomationPeer : FrameworkElementAutomationPeer {
        private FrameworkElement elem;
        public AgFrameworkElementAutomationPeer(FrameworkElement elem) : base(elem) {
            this.elem = elem;
        }
        protected FrameworkElement Elem { get { return elem; } }
        protected override string GetClassNameCore() {
            return Elem.GetType().Name;
        }
        protected override string GetLocalizedControlTypeCore() {
            // Uses the base class's class-name logic, not the runtime type name returned by the
            // override above.
            return base.GetClassNameCore();
        }
        protected override bool IsPasswordCore() {
            return false;
        }
    }
}
