namespace EVTARIA.BPMN.Web.EntityDataModel
{
}
