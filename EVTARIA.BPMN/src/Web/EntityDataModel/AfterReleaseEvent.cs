namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 发布已完成后事件
    /// </summary>
    internal delegate void AfterReleased(object sender, FlowReleaseEventArgs e);
}
