/*
 * Holds one row of the column-schema query (column name, SQL type name, isnullable flag) used when
 * a table is altered.
 */
using System;

namespace EVTARIA.BPMN.Web.EntityDataModel.OtherEntity
{
    public class TableField
    {
        public TableField()
        { }
        public string Name
        {
            get;
            set;
        }
        public string Type
        {
            get;
            set;
        }

        public int? IsNullable
        {
            get;
            set;
        }
    }
}
