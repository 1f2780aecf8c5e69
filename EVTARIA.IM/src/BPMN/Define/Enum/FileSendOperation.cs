using System;

namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// Values are set explicitly, so reordering the members does not change the number each one
    /// stands for.
    /// </summary>
    public enum FileSendOperation
    {
        /// <summary>
        /// 接受传输
        /// </summary>
        Accept = 0,
        /// <summary>
        /// 拒绝传输
        /// </summary>
        Reject = 1,
        /// <summary>
        /// 取消传送
        /// </summary>
        CancelSend = 2,
        /// <summary>
        /// 取消接受
        /// </summary>
        CancelReceive = 3,
        /// <summary>
        /// 正在传送文件
        /// </summary>
        Sending = 4,
        /// <summary>
        /// 传送完成
        /// </summary>
        SendDone = 5,
        /// <summary>
        /// 请求传输数据
        /// </summary>
        RequestData = 6,
    }
}
