/*
 * Event arguments that carry every row a list query returns once it has finished fetching all of
 * its data.
 */
namespace EVTARIA.BPMN.Define
{
    #region Using
    using System;
    using System.Collections.Generic;
    #endregion

    /// <summary>
    /// 列表查询所有数据完毕事件。
    /// </summary>
    public class AllDataQueriedEvent : EventArgs
    {
        public IEnumerable<Web.EntityDataModel.ListQueryDataEntity> AllData
        { get; set; }
    }
}
