// The client's own enums (EVTARIA.BPMN/src/Define/Enum/Enum.cs and Enums.cs), copied unchanged.
// Those two files also hold copies of the shared enums built here (ActivityType, EntityType,
// ExcelDataType, UserLogState) and of FileSendOperation (EVTARIA.BPMN.Web.Contract), so they stay
// out of the client's build and the client takes all of these from this assembly.
using System;

namespace EVTARIA.BPMN.Define.Enum
{
    public enum DataType : int
    {
        Int = 0,
        Decimal = 1,
        String = 2,
        Date = 3,
        Time = 4,
        DateTime = 5,
        Bit = 6,
        Image = 7,
        Varbinary = 8,
        NText = 9
    }

    public enum LineType : int
    {
        SolidLine,
        DashLine
    }

    public enum LineRout : int
    {
        None,
        Up2Left2Up,
        Up,
        Up2Right2Up,
        Down2Left2Down,
        Down,
        Down2Right2Down,
        Right2Up2Right,
        Right,
        Right2Down2Right,
        Left2Up2Left,
        Left,
        Left2Dwon2Left
    }

    public enum HREntityType : int
    {
        None = 0,
        Employee = 27,
        Position = 26,
        Organization = 20
    }

    public enum Direction
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public enum FlowStatus
    {
        Design,
        Runtime,
        ForSelect,
        // The designer's elements name the design state NewFlow ("新图").
        NewFlow = Design
    }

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

        // A list shown as part of a business module's screen (EVTARIA.SCM's InventoryAnalysis): its rows are
        // those of the module's fixed condition, with the list's own toolbar and filters.
        PART,

        // The names BuziBaseDataQuery uses for a selector page: the entity's data (ForEntity), or a
        // general one whose page condition is a where clause (Common, "isgernel=1").
        ForEntity = ForEntityQuery,
        Common = ForBziInfoQuery,
    }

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

        // The names the designer's resize handles use, after the cursor each one shows.
        TopLeft = MoveNWSE,
        Top = MoveNS,
        TopRight = MoveNESW,
        Left = MoveWE,
    }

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
        WaitActivity = 13,

        // The designer's elements name the plain pointer None.
        None = Curosr
    }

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

    public enum UserSettingType
    {
        Func = 1,
        Flow =2,
        MyDesk = 3,
        AutoOpen = 4,
        /// <summary>The desktop's function panel (FuncPanel): the functions the user put on the desktop.</summary>
        Desktop_FuncPanel = Func
    }
}
