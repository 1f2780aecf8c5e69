using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>Client-only member of the generated FileEntity: its size as the desktop shows it (KB, MB).</summary>
    public partial class FileEntity
    {
        public string FormatSize
        {
            get { return CommonHelper.FormatSize(Size); }
        }
    }
}
