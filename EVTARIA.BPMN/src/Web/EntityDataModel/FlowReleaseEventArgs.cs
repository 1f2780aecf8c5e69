/*
 * Event data that carries an error message in ErrMsg.
 */
using System;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    public class FlowReleaseEventArgs : EventArgs
    {
        public string ErrMsg { get; set; }
    }
}
