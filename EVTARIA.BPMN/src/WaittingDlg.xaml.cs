/*
 * Provides one shared waiting dialog, created when the class is initialized and reached only
 * through Instance.
 */
using EVTARIA.BPMN.Controls;

namespace EVTARIA.BPMN
{
    public partial class WaittingDlg : ChildWindowEx
    {
        private static WaittingDlg _dlg = new WaittingDlg();

        public static WaittingDlg Instance
        {
            get { return _dlg; }
        }

        private WaittingDlg()
        {
            InitializeComponent();
        }
    }
}
