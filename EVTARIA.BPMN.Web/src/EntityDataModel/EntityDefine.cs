namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 实体定义
    /// </summary>
    public static class EntityDefine
    {
        /// <summary>
        /// 实体字段（MD_EntityColumns.DataType）的数据类型；大于10的值是所引用实体的ID
        /// </summary>
        public enum DataType
        {
            Integer = 0,
            Decimal = 1,
            String = 2,
            Date = 3,
            Time = 4,
            DateTime = 5,
            Boolean = 6,
            Photo = 7,
            Attachment = 8,
            Memo = 9
        }
    }

    /// <summary>
    /// Web服务参数（FM_WSParam.ParamType）的类型
    /// </summary>
    public enum WSParamType
    {
        Integer32 = 0,
        Decimal = 1,
        String = 2,
        DateTime = 3,
        Bool = 4
    }

    /// <summary>
    /// 文件夹权限（DM_FolderPermission.Type）的授权对象：0 所有人
    /// </summary>
    public enum FolderPermissionScope
    {
        User = 1,
        Role = 2,
        Organization = 3,
        Position = 4
    }

    /// <summary>
    /// 活动的自动归档选项（FM_ActivityProperty.ArchiveOption）, as the step's property dialog offers
    /// them: 0 "Default" (after the flow), 1 "Archive" (after the step), 2 "Do not archive".
    /// </summary>
    public enum ActivityArchiveOption
    {
        AfterFlow = 0,
        AfterActivity = 1
    }
}
