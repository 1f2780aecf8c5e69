/*
 * Copies the request values eid and uu into protected fields on each load, and chooses a file
 * filter.
 */
using System;
using System.Web.UI;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web
{
    public partial class AttachFile : Common.BasePage
    {
        protected string UploadPageURL;
        protected string MainEntityID;
        protected string Filter;

        protected void Page_Load(object sender, EventArgs e)
        {

            MainEntityID = Request["eid"];
            UploadPageURL = Request["uu"];
            // Any img value other than exactly "true", including a missing one, leaves the filter
            // empty.
            Filter = Request["img"] == "true" ? "Image Files (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|(*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.png)|*.png" : string.Empty;
        }

    }
}
