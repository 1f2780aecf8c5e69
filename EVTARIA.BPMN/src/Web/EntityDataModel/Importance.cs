namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>The importance of a Sys_Message (its Importance column; the flow engine sends 1).</summary>
    public enum eMessageImportance
    {
        Low = 0,
        Normal = 1,
        High = 2
    }

    /// <summary>The importance of a DM_Notice (its Importance column: 0 普通, 1 重要, 2 非常重要, as NoticeView shows it).</summary>
    public enum NoticeImportance
    {
        普通 = 0,
        重要 = 1,
        非常重要 = 2
    }
}
