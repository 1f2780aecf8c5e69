/*
 * Carries a user's ID together with email and mobile contact details.
 */
using System.Web;

namespace EVTARIA.BPMN.Web.EntityDataModel.OtherEntity
{
    public class ActivityActor
    {
        public int UserID { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
}
