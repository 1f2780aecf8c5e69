// Stand-in for the AjaxControlToolkit's CalendarExtender (a pop-up calendar control that can't be
// had): it keeps the target box and the date format, and draws no calendar; the date is typed into
// the box in that format.
using System.ComponentModel;
using System.Web.UI;

namespace AjaxControlToolkit
{
    [ParseChildren(true), PersistChildren(false)]
    public class CalendarExtender : Control
    {
        /// <summary>ID of the TextBox that takes the date.</summary>
        [IDReferenceProperty]
        public string TargetControlID { get; set; }

        /// <summary>The date format of the box, e.g. yyyy-MM-dd.</summary>
        [DefaultValue("d")]
        public string Format
        {
            get { return (string)ViewState["Format"] ?? "d"; }
            set { ViewState["Format"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
