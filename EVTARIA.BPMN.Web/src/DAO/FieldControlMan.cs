/*
 * Builds and parses the text that carries a role's per-field settings for one list and,
 * optionally, one form. GetFieldControls writes records ended by a vertical tab (\x0B), grouped in
 * sections split by a form feed (\x0C). The sections are list columns as name|flag, then, for a
 * positive form ID, form controls as name|show name|present|editable, and last a listId|formId
 * trailer. SaveFieldControls reads one or more strings with the same separators joined by '*'. It
 * adds RM_FieldControl rows for submitted names, deletes stored rows whose names are missing, and
 * commits with a single SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Web.UI.WebControls;

namespace EVTARIA.BPMN.Web.DAO
{
    /// <summary>
    /// 输入控件类
    /// </summary>
    public static class FieldControlMan
    {
        /// <summary>
        /// 获取输入控件列表
        /// </summary>
        /// <param name="listId">列表的ID</param>
        /// <param name="formId">表单编号</param>
        public static string GetFieldControls(Entities objContext, int roleId, int listId, int formId)
        {
            StringBuilder sb = new StringBuilder();
            // Columns are written in FOrder order; the ID column is skipped below.
            var cs = objContext.RM_Columns.Where(r => r.ListID == listId).OrderBy(r => r.FOrder);
            // With roleId 0 no settings are read and every column and control is reported as
            // allowed; fcs is then null and is only used when roleId is non-zero.
            IEnumerable<RM_FieldControl> fcs = roleId > 0 ? 
                    objContext.RM_FieldControl.Where(r => r.ListID == listId && r.RoleID == roleId)
                    : null;
            foreach (var col in cs)
            {
                if (col.ColumnName == "ID")
                    continue;
                sb.Append(col.ColumnName);
                sb.Append("|");
                // Flag 1 means the role has a list-level row (FormID null) for this column, so an
                // entry looks like "Title|1" followed by \x0B.
                sb.Append(roleId == 0 || fcs.Count(r => r.ControlName == col.ColumnName && r.FormID == null) > 0 ? 1 : 0); 
                sb.Append('\x0B');
            }
            if (formId > 0)
            {
                // The form section is written only for a positive formId, so the output then has
                // three sections instead of two.
                sb.Append('\x0C');
                var ccs = objContext.FD_ControlColumn.Where(cc => cc.FormID == formId);
                foreach (var cc in ccs)
                {
                    sb.Append(cc.ControlName);
                    sb.Append("|");
                    sb.Append(cc.ShowName);
                    sb.Append("|");
                    if (roleId == 0)
                    {
                        sb.Append("1|1");
                        sb.Append('\x0B');
                        continue;
                    }
                    // Form-level rows are those whose FormID equals this form; no row writes 0|0,
                    // while a row writes 1 and then its Editable flag, with a null Editable
                    // counting as 0.
                    var fc = fcs.FirstOrDefault(r => r.ControlName == cc.ControlName && r.FormID == formId);
                    if (fc == null)
                    {
                        sb.Append("0|0");
                        sb.Append('\x0B');
                        continue;
                    }
                    sb.Append("1");
                    sb.Append("|");
                    sb.Append(fc.Editable.GetValueOrDefault() ? 1 : 0);
                    sb.Append('\x0B');
                }
            }
            // The trailer is always the last section, which is where SaveFieldControls reads the
            // IDs from; a non-positive formId is written as 0.
            sb.Append('\x0C');
            sb.Append(listId);
            sb.Append("|");
            sb.Append(formId > 0 ? formId : 0);
            return sb.ToString();
        }

        /// <summary>
        /// 保存FieldControls
        /// </summary>
        /// <param name="fcs">输入控件集合的字符串</param>
        /// <param name="roleId">角色的Id</param>
        /// <param name="isNew">是否是新建</param>
        public static void SaveFieldControls(Entities objContext, string fcs, int roleId, bool isNew)
        {
            bool _isNew = isNew;
            // Each '*'-separated part describes one list; empty parts are skipped.
            string[] tableStrings = fcs.Split('*');
            foreach (string tableValue in tableStrings)
            {
                if (tableValue != string.Empty)
                {
                    string[] tables = tableValue.Split('\x0C');
                    // List and form IDs come from the last \x0C section, so a part without them
                    // makes the index or Convert.ToInt32 throw.
                    string[] tableDescrible = tables[tables.Length - 1].Split('|');
                    int listId = Convert.ToInt32(tableDescrible[0]);
                    int formId = Convert.ToInt32(tableDescrible[1]);

                    // When isNew is true, stored rows are never queried and every name is added;
                    // otherwise this deferred query runs against the database again at each use
                    // below.
                    IEnumerable<RM_FieldControl> fieldControls = _isNew ? null : objContext.RM_FieldControl.Where(
                        r => r.ListID == listId && r.RoleID == roleId);

                    // The first section holds list-level names; each non-empty entry is taken
                    // whole as a control name.
                    string[] columnValues = tables[0].Split('\x0B');
                    foreach (var controlName in columnValues)
                    {
                        if (controlName != string.Empty)
                        {
                            // A list-level row (FormID null) that already exists is kept, so the
                            // same name is not added again.
                            if (!_isNew 
                                && fieldControls.Count(r => r.ControlName == controlName
                                && r.FormID == null) != 0) 
                                continue;
                            objContext.RM_FieldControl.AddObject(new RM_FieldControl
                            {
                                ListID = listId,
                                ControlName = controlName,
                                RoleID = roleId
                            });
                        }
                    }
                    if (!_isNew)
                    {
                        var dels = fieldControls.Where(r => r.FormID == null);
                        // Walks the stored list-level rows from the end through ElementAt and
                        // deletes those whose name is absent from the submitted section.
                        for (int i = dels.Count() - 1; i >= 0; i--)
                        {
                            var  rm = dels.ElementAt(i);
                            if (columnValues.Count(cn => cn == rm.ControlName) == 0)
                            {
                                objContext.DeleteObject(rm);                          
                            }
                        }
                    }
                    if (formId > 0)
                    {
                        // tables[1] is the form section and must exist when formId is positive;
                        // each entry is name|editable, where "1" means editable.
                        var cs = tables[1].Split('\x0B');
                        var cns = new List<string>();
                        foreach (var controlColumn in cs)
                        {
                            if (controlColumn != string.Empty)
                            {
                                var fd = controlColumn.Split('|');
                                string cn = fd[0];
                                cns.Add(cn);
                                // An existing form row keeps its stored Editable value; only new
                                // rows take it from the submitted text.
                                if (_isNew || fieldControls.Count(r => r.ControlName == cn && r.FormID == formId) == 0)
                                {
                                    objContext.RM_FieldControl.AddObject(new RM_FieldControl
                                    {
                                        ListID = listId,
                                        ControlName = cn,
                                        RoleID = roleId,
                                        FormID = formId,
                                        Editable = fd[1] == "1"
                                    });
                                }
                            }
                        }
                        if (!_isNew)
                        {
                            // Form rows whose names were not submitted are deleted, in the same
                            // way as the list-level pass above.
                            var dels = fieldControls.Where(r => r.FormID == formId);
                            for (int i = dels.Count() - 1; i >= 0; i--)
                            {
                                var rm = dels.ElementAt(i);
                                if (cns.Count(cn => cn == rm.ControlName) == 0)
                                {
                                    objContext.DeleteObject(rm);
                                }
                            }
                        }
                    }
                }
            }
            // All adds and deletes for every list are committed together in this one call.
            objContext.SaveChanges();
        }
    }
}
