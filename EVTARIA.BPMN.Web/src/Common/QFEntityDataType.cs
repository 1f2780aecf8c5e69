/*
 * Integer codes for form field data types, matching entity column type values, plus the employee
 * system entity's ID.
 */
namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 表单字段值的数据类型，取值同实体字段的数据类型（MD_EntityColumns.DataType）
    /// </summary>
    public enum QFEntityDataType
    {
        Decimal = 1,
        Char = 2,
        Date = 3,
        Time = 4,
        DateTime = 5,
        Boolean = 6,
        MultiLineChar = 9
    }

    /// <summary>
    /// 系统实体的ID（MD_Entity.ID）
    /// </summary>
    public enum QFEntity
    {
        EMPLOYEE = 27
    }
}
