/*
 * Gives each field of an import item its position index, and lists the data type codes an imported
 * field may carry.
 */
namespace EVTARIA.BPMN.Define.Const
{
    /// <summary>
    /// 导入信息中每一项的字段位置（各字段以换页符分隔，各项以垂直制表符分隔）
    /// </summary>
    public enum DataImport
    {
        FieldName = 0,
        DataType = 1,
        DataSource = 2,
        Value = 3,
        AllowNull = 4,
        Name = 5
    }

    /// <summary>
    /// 导入字段的数据类型，取值同实体字段的数据类型（MD_EntityColumns.DataType）；日期时间类为 DATETIME 到 TIME 的连续区间
    /// </summary>
    public enum DataTypes
    {
        STRING = 2,
        DATETIME = 3,
        DATE = 4,
        TIME = 5,
        BOOL = 6,
        TEXT = 9,
        /// <summary>
        /// PARAGRAPH and XML both equal TEXT (9), so a stored 9 cannot tell the three apart.
        /// </summary>
        PARAGRAPH = TEXT,
        XML = TEXT
    }
}
