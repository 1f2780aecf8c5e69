/*
 * Defines the shared enumerations for process elements, user presence, completion rules, approval
 * actions, day kinds, entity kinds, server roles and spreadsheet import kinds. Several enums give
 * one number more than one name, so parsing any alias yields the same value and aliases compare
 * equal. Because aliases share values, turning such a value back into text with ToString can
 * return any of the names for that number, so stored names should not depend on which alias comes
 * back.
 */
using System;

namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// Members without explicit values are numbered from zero in order: Start is 0, Activity 2,
    /// SubFlow 7, GroupBox 8, Mail 9, Adapter 10 and Wait 11. Inserting a member before Wait shifts
    /// every later number and any integer codes already stored.
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// 开始节点
        /// </summary>
        Start,

        /// <summary>
        /// 结束节点
        /// </summary>
        End,

        /// <summary>
        ///普通环节
        /// </summary>
        Activity,

        /// <summary>
        ///并发环节
        /// </summary>
        AndActivity,

        /// <summary>
        ///复合环节
        /// </summary>
        OrActivity,

        /// <summary>
        /// 池子
        /// 类同泳道，与泳道不同点在于池可以跨节点
        /// </summary>
        Pool,

        /// <summary>
        /// 注释
        /// </summary>
        Comment,

        /// <summary>
        /// 子流程
        /// </summary>
        SubFlow,

        /// <summary>
        /// GroupBox has value 8, between SubFlow and Mail, so moving it would renumber Mail,
        /// Adapter and Wait.
        /// </summary>
        GroupBox,

        /// <summary>
        /// 邮件节点
        /// </summary>
        Mail,
        /// <summary>
        /// 适配器节点
        /// </summary>
        Adapter,
        /// <summary>
        /// 等待节点
        /// </summary>
        Wait,

        // Names the server and client code use for the same element types.
        Normal = Activity,
        /// <summary>
        /// Normal, Dialog and Flow all equal Activity (2), and Integration, AutoExec and Plugin all
        /// equal Adapter (10), so a switch cannot give them separate case labels because the
        /// compiler rejects duplicate cases.
        /// </summary>
        Dialog = Activity,
        Task = Mail,
        Subflow = SubFlow,
        Flow = Activity,
        Integration = Adapter,
        AutoExec = Adapter,
        Plugin = Adapter
    }

    //用户状态
    public enum UserLogState
    {
        /// <summary>
        /// Available is 0, so it is also the value of an uninitialized UserLogState field.
        /// </summary>
        Available,  //可用
        Busy,       //忙碌
        Away,       //离开
        Offline,    //离线
        /// <summary>
        /// Logined, Leaving and Waitting share the values 0, 2 and 3 with Available, Away and
        /// Offline.
        /// </summary>
        Logined = Available,
        Leaving = Away,
        Waitting = Offline
    }

    /// <summary>
    ///  完成结束方式
    ///  注意：此枚举中文本值不可轻易修改
    /// </summary>
    public enum ActivityEndMode
    {
        /// <summary>
        /// 按个数结束
        /// </summary>
        ByCount,

        /// <summary>
        /// 按比率结束
        /// </summary>
        ByRate,

        /// <summary>
        /// 可立即结束
        /// </summary>
        RightNow,

        /// <summary>
        /// SpecialNumber, SpecialProportion and NonFinish share the values 0, 1 and 2 with the
        /// three modes above, so either spelling parses to the same mode.
        /// </summary>
        SpecialNumber = ByCount,
        SpecialProportion = ByRate,
        NonFinish = RightNow
    }

    /// <summary>
    /// Values are explicit from 0 to 7, so they can be stored as integers and reordering the lines
    /// does not change them.
    /// </summary>
    public enum ApproveOperation
    {
        Submit = 0,
        Agree = 1,
        Suspend = 2,
        Rollback = 3,
        Jump = 4,
        Reject = 5,
        JointHearing = 6,
        YBGC = 7
    }

    /// <summary>
    /// Backed by uint and starting at 1, so default(DayType), which is 0, matches no named member.
    /// </summary>
    public enum DayType : uint
    {
        WorkDay = 1,
        Saturday = 2,
        Sunday = 3
    }

    /// <summary>
    /// Only six distinct values exist, 0 through 5. Every other name is an alias of one of them,
    /// including the Chinese identifier, which C# accepts as an ordinary name.
    /// </summary>
    public enum EntityType
    {
        Normal = 0,
        Assistant = 1,
        BuziData = 2,
        UserRelated = 3,
        AutoNum = 4,
        Attachment = 5,
        List = Assistant,
        Business = BuziData,
        Option = Assistant,
        ConstraintEnum = Assistant,
        辅助数据 = Assistant,
        Approval = Normal,
        Attchment = Attachment,
        HumanEntityType = UserRelated,
        AttachmentEntityType = Attachment,
        OperatingEntityType = Assistant,
        FixedValueEntityType = Assistant
    }

    /// <summary>
    /// Each value is a single bit, so roles combine with bitwise OR and are tested with AND, and
    /// SV_TYPE_ALL sets all 32 bits. The names and bits follow the Windows server-type constants
    /// used for server enumeration.
    /// </summary>
    public enum ServerType : uint
    {
        SV_TYPE_WORKSTATION = 0x00000001,
        SV_TYPE_SERVER = 0x00000002,
        SV_TYPE_SQLSERVER = 0x00000004,
        SV_TYPE_DOMAIN_CTRL = 0x00000008,
        SV_TYPE_DOMAIN_BAKCTRL = 0x00000010,
        SV_TYPE_TIME_SOURCE = 0x00000020,
        SV_TYPE_AFP = 0x00000040,
        SV_TYPE_NOVELL = 0x00000080,
        SV_TYPE_DOMAIN_MEMBER = 0x00000100,
        SV_TYPE_PRINTQ_SERVER = 0x00000200,
        SV_TYPE_DIALIN_SERVER = 0x00000400,
        SV_TYPE_XENIX_SERVER = 0x00000800,
        /// <summary>
        /// SV_TYPE_SERVER_UNIX shares bit 0x800 with SV_TYPE_XENIX_SERVER, so once that bit is set
        /// the two cannot be told apart.
        /// </summary>
        SV_TYPE_SERVER_UNIX = 0x00000800,
        SV_TYPE_NT = 0x00001000,
        SV_TYPE_WFW = 0x00002000,
        SV_TYPE_SERVER_MFPN = 0x00004000,
        SV_TYPE_SERVER_NT = 0x00008000,
        SV_TYPE_POTENTIAL_BROWSER = 0x00010000,
        SV_TYPE_BACKUP_BROWSER = 0x00020000,
        SV_TYPE_MASTER_BROWSER = 0x00040000,
        SV_TYPE_DOMAIN_MASTER = 0x00080000,
        SV_TYPE_SERVER_OSF = 0x00100000,
        SV_TYPE_SERVER_VMS = 0x00200000,
        SV_TYPE_WINDOWS = 0x00400000,
        SV_TYPE_DFS = 0x00800000,
        SV_TYPE_CLUSTER_NT = 0x01000000,
        SV_TYPE_DCE = 0x10000000,
        SV_TYPE_ALTERNATE_XPORT = 0x20000000,
        SV_TYPE_LOCAL_LIST_ONLY = 0x40000000,
        /// <summary>
        /// SV_TYPE_DOMAIN_ENUM uses the top bit 0x80000000, which does not fit in int, so the enum
        /// needs the uint base type.
        /// </summary>
        SV_TYPE_DOMAIN_ENUM = 0x80000000,
        SV_TYPE_ALL = 0xFFFFFFFF
    }

    /// <summary>
    /// Values start at 1, and ORG, POS and EMP are short aliases equal to the first three.
    /// </summary>
    public enum ExcelDataType
    {
        HR_Organization = 1,
        HR_Position = 2,
        HR_Employee = 3,
        BT_Coustomer = 4,
        BT_Contract = 5,
        ORG = HR_Organization,
        POS = HR_Position,
        EMP = HR_Employee
    }
}
