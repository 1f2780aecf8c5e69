namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// The types of a list's columns (RM_Columns.DataType), as an entity's fields number them
    /// (MD_EntityColumns.DataType): numbers, text, date and time, and yes/no.
    /// </summary>
    public enum SysDataType
    {
        Int = 0,
        Decimal = 1,
        Char = 2,
        Date = 3,
        Time = 4,
        DateTime = 5,
        Boolean = 6
    }
}
