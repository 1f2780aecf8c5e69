namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// 系统参数（Sys_Profile）的ID及其分组（Sys_ProfileGroup）的ID
    /// </summary>
    public enum Profile
    {
        /// <summary>
        /// 触发事件分组
        /// </summary>
        TriggerEventGroup = 4,

        /// <summary>
        /// 触发事件程序集
        /// </summary>
        TriggerEvent_Assembly = 46,

        /// <summary>
        /// 触发事件类名
        /// </summary>
        TriggerEvent_Class = 47
    }
}
