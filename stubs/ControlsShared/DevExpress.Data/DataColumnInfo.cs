// Stand-in for the outside data library's description of a column for the unbound-expression
// editor: its caption, name, type, the other columns and the controller.
using System;
using System.Collections.Generic;

namespace DevExpress.Data
{
    public interface IDataColumnInfo
    {
        string Caption { get; }
        List<IDataColumnInfo> Columns { get; }
        DataControllerBase Controller { get; }
        Type FieldType { get; }
        string Name { get; }
    }
}
