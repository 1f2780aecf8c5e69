/*
 * Extends the shared rule base with an instance method that returns its argument prefixed by
 * "Hello ".
 */
using EVTARIA.BPMN.Web.DataModel;

namespace EVTARIA.BPMN.Business
{
    public class CRMBusinessRule : OABusinessRule
    {
        public string Check(string arg)
        {
            return "Hello " + arg;
        }
    }
}
