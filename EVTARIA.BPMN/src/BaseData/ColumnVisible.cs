using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// A row of RoleEdit's field-control grids (written from its
    /// callers and the server's FieldControlMan): a list column (Name, Visible) or a form control
    /// (Name, ShowName, Visible, Editable). The server's ReadFieldControl gives the full layout
    /// ("name|visible" per list column, "name|showName|visible|editable" per form control, each
    /// ended by '\v'); DoSaveFieldControl takes the visible ones only ("name" per list column,
    /// "name|editable" per form control).
    /// </summary>
    public class ColumnVisible
    {
        public string Name { get; set; }

        public string ShowName { get; set; }

        public bool Visible { get; set; }

        public bool Editable { get; set; }

        public static List<ColumnVisible> GetListColumn(string fc)
        {
            return Split(fc).Select(p => new ColumnVisible { Name = p[0], ShowName = p[0], Visible = p[1] == "1" }).ToList();
        }

        public static List<ColumnVisible> GetFormColumn(string fc)
        {
            return Split(fc).Select(p => new ColumnVisible { Name = p[0], ShowName = p[1], Visible = p[2] == "1", Editable = p[3] == "1" }).ToList();
        }

        public static string GetFullFieldControl(List<ColumnVisible> columns, bool isList)
        {
            var sb = new StringBuilder();
            if (columns == null) return string.Empty;
            foreach (var c in columns)
            {
                sb.Append(c.Name).Append('|');
                if (!isList) sb.Append(c.ShowName).Append('|');
                sb.Append(c.Visible ? 1 : 0);
                if (!isList) sb.Append('|').Append(c.Editable ? 1 : 0);
                sb.Append('\v');
            }
            return sb.ToString();
        }

        public static string GetFieldControl(List<ColumnVisible> columns, bool isList)
        {
            var sb = new StringBuilder();
            if (columns == null) return string.Empty;
            foreach (var c in columns.Where(c => c.Visible))
            {
                sb.Append(c.Name);
                if (!isList) sb.Append('|').Append(c.Editable ? 1 : 0);
                sb.Append('\v');
            }
            return sb.ToString();
        }

        static IEnumerable<string[]> Split(string fc)
        {
            return (fc ?? string.Empty).Split('\v').Where(s => s.Length > 0).Select(s => s.Split('|'));
        }
    }
}
