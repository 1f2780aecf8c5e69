/*
 * Holds the shared enumerations of the flow designer. Enums without explicit values number from 0
 * in declaration order, and LineType is written as an int on line records, as DashLine.Save shows,
 * so reordering members changes what stored numbers mean. HREntityType and ExcelDataType use
 * fixed, non-contiguous values.
 */
using System;

namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// GroupBox sets ActivityType.GroupBox on itself during setup.
    /// </summary>
    public enum ActivityType : int
    {
        Start,
        End,
        Activity,
        AndActivity,
        OrActivity,
        Pool,
        Comment,
        SubFlow,
        GroupBox,
        Mail,
        Adapter,
        Wait
    }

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

    /// <summary>
    /// SolidLine is 0 and DashLine is 1; DashLine.Save stores the cast int.
    /// </summary>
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

    /// <summary>
    /// The values are explicit and are not in declaration order; only None is 0.
    /// </summary>
    public enum HREntityType : int
    {
        None = 0,
        Employee = 27,
        Position = 26,
        Organization = 20
    }

    public enum EntityType
    {
        Normal,
        Assistant,
        BuziData,
        UserRelated,
        AutoNum,
        Attachment
    }

    public enum Direction
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public enum FileSendOperation
    {
        Accept,
        Reject,
        CancelSend,
        CancelReceive,
        Sending,
        SendDone,
        RequestData
    }

    /// <summary>
    /// The numbering starts at 1, so default(ExcelDataType) is 0, which is not a named member.
    /// </summary>
    public enum ExcelDataType
    {
        HR_Organization = 1,
        HR_Position = 2,
        HR_Employee = 3,
        BT_Coustomer = 4,
        BT_Contract = 5
    }

    public enum FlowStatus
    {
        Design,
        Runtime,
        ForSelect
    }
}
