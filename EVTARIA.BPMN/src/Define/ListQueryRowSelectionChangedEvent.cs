/*
 * Event arguments that carry the single data row that became selected in a query list.
 */
namespace EVTARIA.BPMN.Define
{
    #region Using
    using System;
    #endregion

    /// <summary>
    /// 查询列表行选择改变事件。
    /// </summary>
    public class ListQueryRowSelectionChangedEvent : EventArgs
    {
        public Web.EntityDataModel.ListQueryDataEntity SelectedItem
        { get; set; }
    }
}
