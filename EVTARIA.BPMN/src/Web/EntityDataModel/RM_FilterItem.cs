using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Define;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated RM_FilterItem, one condition of a list filter: the
    /// choices its row offers (the list's columns, the operators, the logic joining it to the next
    /// row, yes and no) and the pieces of the SQL condition the list query sends: the column as
    /// the list's query names it, the operator, the value as a literal of the column's type, and
    /// the logic.
    /// </summary>
    public partial class RM_FilterItem
    {
        private static readonly List<IDName> OperatorList = new List<IDName>
        {
            new IDName { ID = 0, Name = MainResource.RM_FilterItem_2 },
            new IDName { ID = 1, Name = MainResource.RM_FilterItem_3 },
            new IDName { ID = 2, Name = MainResource.RM_FilterItem_4 },
            new IDName { ID = 3, Name = MainResource.RM_FilterItem_5 },
            new IDName { ID = 4, Name = MainResource.RM_FilterItem_6 },
            new IDName { ID = 5, Name = MainResource.RM_FilterItem_7 },
            new IDName { ID = 6, Name = MainResource.RM_FilterItem_8 },
            new IDName { ID = 7, Name = MainResource.RM_FilterItem_9 },
            new IDName { ID = 8, Name = MainResource.RM_FilterItem_10 }
        };

        private static readonly List<IDName> LogicList = new List<IDName>
        {
            new IDName { ID = 0, Name = string.Empty },
            new IDName { ID = 1, Name = "并且" },
            new IDName { ID = 2, Name = "或者" }
        };

        private static readonly List<IDName> BoolList = new List<IDName>
        {
            new IDName { ID = 1, Name = "是" },
            new IDName { ID = 0, Name = "否" }
        };

        /// <summary>
        /// The columns of the filter's list that may be filtered on.
        /// </summary>
        public IEnumerable<RM_Columns> Columns
        {
            get
            {
                RM_List list = RM_ListFilter == null ? null : RM_ListFilter.List;
                return list == null ? Enumerable.Empty<RM_Columns>() : list.RM_Columns.Where(c => c.IsFilter).OrderBy(c => c.FOrder);
            }
        }

        public List<IDName> Operators
        {
            get { return OperatorList; }
        }

        public List<IDName> Logics
        {
            get { return LogicList; }
        }

        public List<IDName> BoolOptions
        {
            get { return BoolList; }
        }

        private RM_Columns Column
        {
            get
            {
                RM_List list = RM_ListFilter == null ? null : RM_ListFilter.List;
                return list == null ? null : list.RM_Columns.FirstOrDefault(c => c.ID == ColumnID);
            }
        }

        /// <summary>
        /// The column as the list's query selects it: its own expression, or its table's alias
        /// (table name and join number) and field.
        /// </summary>
        public string GetRealColName()
        {
            RM_Columns col = Column;
            if (col == null) throw new Exception(MainResource.RM_FilterItem_11);
            return RealColName(col);
        }

        internal static string RealColName(RM_Columns col)
        {
            return string.IsNullOrWhiteSpace(col.CustomCol) ? string.Format("{0}{1}.[{2}]", col.TableName, col.ColumnID, col.FieldName) : col.CustomCol;
        }

        public string GetOperators()
        {
            switch (Operate)
            {
                case 0: return " = ";
                case 1: return " <> ";
                case 2: return " > ";
                case 3: return " >= ";
                case 4: return " < ";
                case 5: return " <= ";
                case 6: return " like ";
                case 7: return " not like ";
                case 8: return " in ";
                default: throw new Exception(MainResource.RM_FilterItem_11);
            }
        }

        /// <summary>
        /// The value as a literal: numbers and yes/no as they are, text and dates quoted; "like"
        /// looks for the text anywhere, "in user group" takes the users of the group numbered so.
        /// </summary>
        public string GetValue()
        {
            RM_Columns col = Column;
            if (col == null) throw new Exception(MainResource.RM_FilterItem_11);
            string value = Value ?? string.Empty;
            if (Operate == 8)
            {
                return string.Format("(select ID from Sys_User where GroupID={0})", int.Parse(value));
            }
            switch (col.DataType)
            {
                case (int)SysDataType.Int:
                case (int)SysDataType.Decimal:
                case (int)SysDataType.Boolean:
                    decimal number;
                    if (!decimal.TryParse(value, out number)) number = 0;
                    return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case (int)SysDataType.Char:
                case (int)SysDataType.Date:
                case (int)SysDataType.Time:
                case (int)SysDataType.DateTime:
                    value = value.Replace("'", "''");
                    return Operate == 6 || Operate == 7 ? "'%" + value + "%'" : "'" + value + "'";
                default:
                    throw new Exception(MainResource.RM_FilterItem_1);
            }
        }

        public string GetLogic()
        {
            return Logic == 1 ? " and " : (Logic == 2 ? " or " : string.Empty);
        }
    }
}
