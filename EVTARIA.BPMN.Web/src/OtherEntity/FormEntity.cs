using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.OtherEntity
{
    /// <summary>
    /// 表单实体：表单设计器（FormEntityTree）选中的一个实体及其字段，以 JSON 传给 FormUtil.BuildBillContent
    /// </summary>
    public class FormEntity
    {
        /// <summary>
        /// 实体路径，如 "订单.客户.地址"；子表只是实体名
        /// </summary>
        public string EntityPath { get; set; }

        /// <summary>
        /// 实体名
        /// </summary>
        public string EName { get; set; }

        /// <summary>
        /// 子表是否至少需要一行
        /// </summary>
        public bool RequireRow { get; set; }

        /// <summary>
        /// 选中的字段
        /// </summary>
        public List<FormField> Fields { get; set; }
    }

    /// <summary>
    /// 表单字段
    /// </summary>
    public class FormField
    {
        /// <summary>
        /// 字段显示名（MD_EntityColumns.Name）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否合计列
        /// </summary>
        public bool IsSum { get; set; }

        /// <summary>
        /// 计算表达式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 单选项个数，0 表示不是单选
        /// </summary>
        public int RadioItems { get; set; }

        /// <summary>
        /// 数据类型，表单字段为 -1
        /// </summary>
        public int DataType { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName { get; set; }
    }
}
