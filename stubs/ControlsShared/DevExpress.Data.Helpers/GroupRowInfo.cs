// Stand-in for the outside data library's group rows (one per run of equal values at a group
// level) and its default alignment of a column by its type.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Helpers
{
    public class GroupRowInfo
    {
        readonly Dictionary<SummaryItem, object> summary = new Dictionary<SummaryItem, object>();

        public GroupRowInfo(int handle, int level, int childControllerRow, GroupRowInfo parentGroup, object groupValue)
        {
            Handle = handle;
            Level = level;
            ChildControllerRow = childControllerRow;
            ParentGroup = parentGroup;
            GroupValue = groupValue;
        }

        /// <summary>The group row's controller handle (negative).</summary>
        public int Handle { get; private set; }
        public int Level { get; private set; }
        /// <summary>The first data row of the group and how many data rows it holds.</summary>
        public int ChildControllerRow { get; private set; }
        public int ChildControllerRowCount { get; set; }
        public GroupRowInfo ParentGroup { get; private set; }
        public object GroupValue { get; private set; }
        public bool Expanded { get; set; }
        public Dictionary<SummaryItem, object> Summary { get { return summary; } }
    }

    public class GroupRowInfoCollection : List<GroupRowInfo>
    {
        public GroupRowInfo GetGroupRowInfoByControllerRowHandle(int controllerRowHandle)
        {
            int index = -controllerRowHandle - 1;
            return index >= 0 && index < Count ? this[index] : null;
        }
    }
}

namespace DevExpress.Data.Helpers
{
    public static class DefaultColumnAlignmentHelper
    {
        /// <summary>Numbers are right-aligned unless a column says otherwise.</summary>
        public static bool IsColumnFarAlignedByDefault(System.Type type)
        {
            if (type == null) return false;
            type = System.Nullable.GetUnderlyingType(type) ?? type;
            switch (System.Type.GetTypeCode(type))
            {
                case System.TypeCode.Byte: case System.TypeCode.SByte: case System.TypeCode.Int16: case System.TypeCode.UInt16:
                case System.TypeCode.Int32: case System.TypeCode.UInt32: case System.TypeCode.Int64: case System.TypeCode.UInt64:
                case System.TypeCode.Single: case System.TypeCode.Double: case System.TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
