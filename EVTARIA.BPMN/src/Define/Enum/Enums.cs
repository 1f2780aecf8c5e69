using System;

namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// 支持列表类型
    /// </summary>
    public enum ListFormUsageType
    {
        /// <summary>
        /// 业务流程定义 - 子活动定义 - 外部接口所使用
        /// </summary>
        ForEntityQuery = 0,

        /// <summary>
        /// 业务流程定义 - 流程图按钮所使用
        /// </summary>
        ForChildQuery,

        /// <summary>
        /// 业务信息定义 - 活动数据元素内容定义按钮所使用
        /// </summary>
        ForBziInfoDefine,

        /// <summary>
        /// 业务信息定义 - 业务信息 - 数据元素值按钮所使用
        /// </summary>
        ForBziInfoQuery,

    }

    /// <summary>
    /// Movement axis for a drag or resize; the pair names read as compass corners, e.g. MoveNESW
    /// runs between the north-east and south-west corners.
    /// </summary>
    public enum MoveDirection
    {
        None = 0,
        
        MoveNS =1,
        MoveWE = 2,
        MoveNESW = 3,
        MoveNWSE = 4,

        /// <summary>
        /// MoveAny allows movement on both axes at once.
        /// </summary>
        MoveAny =5,
    }
    /// <summary>
    /// 操做元素
    /// </summary>
    public enum OperationElement
    {
        /// <summary>
        /// Curosr is the plain pointer with no element to place, and keeps value zero.
        /// </summary>
        Curosr = 0,
        StartActivity=1,
        EndActivity=2,
        Activity =3,
        AndActivity=4,
        OrActivity=5,
        Line =6,
        SubFlow=7,
        Mail=8,
        GroupBox=9,
        Pool=10,
        Comment =11,
        Adapter = 12,
        
        /// <summary>
        /// WaitActivity was given the next free value, 13, after Adapter so the existing numbers
        /// stay unchanged.
        /// </summary>
        WaitActivity = 13
    }

    /// <summary>
    /// Kinds of diagram edit; the explicit values fix each kind's number.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 创建元素
        /// </summary>
        Create = 0,
        /// <summary>
        /// 删除元素
        /// </summary>
        Delete = 1,
        /// <summary>
        /// 大小调整
        /// </summary>
        Resize=2,
        /// <summary>
        /// 相同宽度或高度
        /// </summary>
        SameWidthOrHeight = 3,
        /// <summary>
        /// 移动
        /// </summary>
        Move=4,
        /// <summary>
        /// 移动对齐
        /// </summary>
        Align = 5,
        /// <summary>
        /// 属性修改
        /// </summary>
        PropertyChange = 6
    }

    /// <summary>
    /// Presence state of a user, from 0 to 3.
    /// </summary>
    public enum UserLogState
    {
        Available=0,
        Busy=1,
        Away=2,
        Offline=3
    }


    /// <summary>
    /// Numbering starts at 1, so a default of zero matches no setting type.
    /// </summary>
    public enum UserSettingType
    {
        Func = 1,
        Flow =2,
        MyDesk = 3,
        AutoOpen = 4
    }
}
