/*
 * Turns entity metadata read through EntityDesignEntities (MD_Entity rows and their
 * MD_EntityColumns) into HTML for a bill form, plus a JSON-like list of select controls that
 * belong to child-table rows. Each BuildBillContent overload writes a title and a main table, then
 * lays field cells into rows of fieldsEachRow fields. The integer currentPos is passed through
 * CalPos, AppendHTML and AppendEndTr to decide when a <tr> opens or closes. Entities that have a
 * column whose DataType equals the main entity's ID are shown as child tables, either as numbered
 * tabs or as one captioned block, by the GetDetailContent overloads. The string returned is the
 * form HTML, a form-feed character, then a "[{...},{...}]" list, or nothing, collected in a
 * StringBuilder named ddlControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Define.Constant;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using log4net;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 表单格式处理
    /// </summary>
    public class FormUtil
    {
        /// <summary>
        /// Shared by both BuildBillContent overloads to log an exception before it is rethrown or
        /// its message is returned.
        /// </summary>
        private static ILog _log = LogManager.GetLogger(typeof(FormUtil));

        /// <summary>
        /// 生成单据内容(带条件)
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="fieldsEachRow"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        internal static string BuildBillContent(int entityId, int fieldsEachRow, string fields)
        {            
            // The fields argument is a JSON array of FormEntity groups. Each group has an
            // EntityPath such as "Order" for the main table, or "Order.Customer" and
            // "Order.Customer.Dept" for fields read from referenced records.
            JavaScriptSerializer js = new JavaScriptSerializer();
            // The method removes groups from this list as it renders them, so later steps only see
            // groups that are still waiting to be placed.
            List<FormEntity> entities = js.Deserialize<List<FormEntity>>(fields);
            try
            {
                // The same context is handed to every helper below, and each helper uses it for
                // further metadata queries.
                EntityDesignEntities objContext = new EntityDesignEntities();
                {                    
                    // First throws InvalidOperationException when no entity has this ID. The catch
                    // block at the end logs that exception and rethrows it.
                    MD_Entity entity = objContext.MD_Entity.Where(e => e.ID == entityId).First();
                    StringBuilder sb = new StringBuilder();
                    // Gathers select-control entries from the detail block inserted for an
                    // InnerEntityType column. Each entry ends with a comma, which is trimmed when
                    // the lists are merged further down.
                    StringBuilder ddlControl = new StringBuilder();
                    StringBuilder detailData = new StringBuilder();
                    if (entity != null)
                    {
                        // The form title is the entity's Name inside a centred, underlined 40px
                        // heading.
                        sb.AppendFormat("<h1 style=\"text-align: center\"><span style=\"font-size: 40px\"><strong><u>{0}</u></strong></span></h1>", entity.Name);
                        sb.AppendLine();
                        // The inner table takes the entity's TableName as its id and carries
                        // ismaintable="true", which sets it apart from the child tables (marked
                        // ischild="1") that are built later.
                        sb.AppendLine(string.Format(
@"<table style=""padding-left: 20px; padding-right: 20px;width:100%"" valign=""middle"">
  <tr valign=""middle"">
    <td>
      <table width=""*"" border=""0"" align=""center"" valign=""middle"" id=""{0}"" ismaintable=""true""  class=""FormTable"">
        ", entity.TableName));
                        // Counts the field cells already placed in the open <tr>. Zero means no
                        // row is open.
                        int currentPos = 0;
                        // The group whose path equals the entity name holds the main-table fields,
                        // in the order the JSON gives them. When no such group exists, no main
                        // fields are drawn.
                        var entityRows = entities.FirstOrDefault(f => f.EntityPath == entity.Name);
                        if (entityRows != null)
                        {
                            foreach (var ff in entityRows.Fields)
                            {
                                MD_EntityColumns column = GetColumnByName(ff.Name, entity.MD_EntityColumns);
                                // If the field name matches no column, GetColumnByName returns
                                // null and the field is skipped.
                                if (column == null || column.FieldName == "ID")
                                {
                                    continue;
                                }
                                // An inner-entity column closes any partly filled row and resets
                                // the position. It then inserts the detail table of the entity
                                // DigitalConstant.JOINT_HEARING_DETAIL_ENTITY_ID, passing index 0
                                // so the table is drawn as a full-width captioned row and not as a
                                // tab.
                                if (column.DataType == (int)FormFieldDataType.InnerEntityType)
                                {
                                    AppendEndTr(fieldsEachRow, sb, currentPos);
                                    currentPos = 0;
                                    MD_Entity ent = objContext.MD_Entity.Where(e => e.ID == DigitalConstant.JOINT_HEARING_DETAIL_ENTITY_ID).First();
                                    sb.Append(GetDetailContent(objContext, column, ddlControl, ent, 0));
                                    continue;
                                }
                                // Before every new cell, CalPos closes the current row if it
                                // already holds fieldsEachRow fields.
                                currentPos = CalPos(fieldsEachRow, sb, currentPos);
                                string html = string.Empty;
                                bool handled = false;
                                // The reference handler runs first. GetControlHTML is used only
                                // when handled is still false.
                                BuildRefEntityContent(objContext, column, ref html, ref handled);
                                bool placeOneRow = false;
                                if (!handled)
                                {
                                    // totalCells is 2 * fieldsEachRow because each field takes a
                                    // label cell and a control cell. With fieldsEachRow = 3 it is
                                    // 6, so a control that fills its row spans 5 cells next to its
                                    // label.
                                    html = GetControlHTML(column, 2 * fieldsEachRow, ff, out placeOneRow);
                                }
                                currentPos = AppendHTML(sb, currentPos, html, placeOneRow);

                                // For HR or non-assistant-data reference columns, the JSON may
                                // pick fields of the referenced record. Those fields are placed as
                                // read-only cells straight after the reference field.
                                if (CommonHelper.IsHREntity(column.DataType) || CommonHelper.IsNonAssistantDataEntity(objContext, column.DataType))
                                {
                                    // Matches the path "Entity.Column" and any deeper path. For
                                    // entity "Order" and column "Customer" it matches
                                    // "Order.Customer" and "Order.Customer.Dept", but not
                                    // "Order.CustomerType".
                                    var relatedEntities = entities.Where(f => f.EntityPath == entity.Name + "." + column.Name || f.EntityPath.StartsWith(entity.Name + "." + column.Name + "."));
                                    // The query is deferred, so Count and ElementAt rerun it over
                                    // the list that is being shrunk. Walking from the last index
                                    // down means each Remove only drops the item just used and
                                    // leaves the lower indices valid. The groups are therefore
                                    // rendered in reverse JSON order.
                                    for (int i = (relatedEntities.Count() - 1); i >= 0;i-- )
                                    {
                                        var refEntity = relatedEntities.ElementAt(i);
                                        foreach (var refColumn in refEntity.Fields)
                                        {
                                            currentPos = CalPos(fieldsEachRow, sb, currentPos);
                                            // A photo field fills both cells of its slot with an
                                            // image. datasourcecontrol names the reference field's
                                            // FieldName, and fullcolumnname is
                                            // "DataType.FieldName".
                                            if (refColumn.DataType == (int)EntityDefine.DataType.Photo)
                                            {
                                                html = string.Format("<td colspan=\"2\" class=\"TDBorder\"><image title=\"{0}\" height=\"100px\" datasourcecontrol=\"{1}\" fullcolumnname=\"{2}.{3}\" src=\"../images/NoImage.png\"/>",
                                                    HttpUtility.HtmlEncode(refColumn.Name), column.FieldName, column.DataType, HttpUtility.HtmlEncode(refColumn.FieldName));
                                            }
                                            else
                                            {
                                                // The label is the shortened path followed by the
                                                // field name. Every interpolated name is
                                                // HTML-encoded here.
                                                html = string.Format("<td align=\"right\" class=\"TDBorder TDBGColor\"><nobr>{0}{1}：</nobr></td><td align=\"left\"  class=\"TDBorder\"><input datasourcecontrol=\"{2}\" type=\"text\" readonly class=\"ReadOnly\" fullcolumnname=\"{3}.{1}\"/>",
                                                    HttpUtility.HtmlEncode(FormatLableName(refEntity.EntityPath)), HttpUtility.HtmlEncode(refColumn.Name), column.FieldName, HttpUtility.HtmlEncode(refEntity.EntityPath));
                                            }
                                            currentPos = AppendHTML(sb, currentPos, html, false);
                                        }
                                        // Removing the group stops the catch-all loop below from
                                        // drawing it a second time.
                                        entities.Remove(refEntity);
                                    }
                                }
                            }
                            // After the main group is removed, only related groups and child-table
                            // groups are left in the list handed to GetDetailContent.
                            entities.Remove(entityRows);
                        }

                        // Catches related groups that were not placed next to their reference
                        // field, for example when that field was not selected or its type is not
                        // HR or non-assistant data. Each field becomes a read-only input whose
                        // columnname is the group's EName.
                        var relatedEntities2 = entities.Where(f => f.EntityPath.StartsWith(entity.Name + "."));
                        foreach (var relatedEntity in relatedEntities2)
                        {
                            foreach (var refColumn in relatedEntity.Fields)
                            {
                                currentPos = CalPos(fieldsEachRow, sb, currentPos);
                                string html = string.Format("<td align=\"right\"  class=\"TDBorder TDBGColor\"><nobr>{0}{1}：</nobr></td><td align=\"left\"  class=\"TDBorder\"><input type=\"text\"  fullcolumnname=\"{2}.{1}\" readonly class=\"ReadOnly\" columnname=\"{3}\"/>",
                                                   HttpUtility.HtmlEncode(FormatLableName(relatedEntity.EntityPath)), HttpUtility.HtmlEncode(refColumn.Name), HttpUtility.HtmlEncode(relatedEntity.EntityPath), HttpUtility.HtmlEncode(relatedEntity.EName));
                                currentPos = AppendHTML(sb, currentPos, html, false);
                            }
                        }

                        // Closes the last row if it is only partly filled.
                        AppendEndTr(fieldsEachRow, sb, currentPos);

                        // Appends the child-table tabs to sb. It returns "[{...}]" for their
                        // select controls, or an empty builder when there are none.
                        detailData = GetDetailContent(objContext, entity, sb, entities);
                        // Merges the inner-detail entries into the tab entries. If detailData is
                        // "[{a}]" and ddlControl is "{b},", the "]" becomes "," and the result is
                        // "[{a},{b}]". If detailData is empty, the result is "[{b}]".
                        if (ddlControl.Length > 0)
                        {
                            if (detailData.Length > 0)
                            {
                                detailData.Length -= 1;
                                detailData.Append(",");
                            }
                            else
                            {
                                detailData.Append("[");
                            }
                            ddlControl.Length -= 1;
                            detailData.Append(ddlControl);
                            detailData.Append("]");
                        }

                        // Closes the inner table, the wrapper cell and row, and the outer table
                        // opened above.
                        sb.AppendLine("</table></td></tr></table>");
                    }
                    // The form-feed character separates the HTML from the control list, so the two
                    // parts can be split apart on it.
                    return sb.ToString()+ '\f' + detailData.ToString();
                }
            }
            catch (Exception ex)
            {
                // Unlike the overload without fields, this one rethrows after logging, so the
                // caller sees the exception and gets no error text.
                _log.Error(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 建立引用对象内容
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="column"></param>
        /// <param name="html"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static void BuildRefEntityContent(EntityDesignEntities objContext, MD_EntityColumns column, ref string html, ref bool handled)
        {
            // Produces markup only for folder-type columns and for references to non-HR entities.
            // It signals that it did so through handled and leaves html unchanged otherwise.
            if (column.DataType == (int)FormFieldDataType.FolderType)
            {
                // A red asterisk goes before the visible label when the column is required. The
                // lablename attribute keeps the plain name.
                string asterisk = column.AllowNull ? string.Empty : "<font color=\"#FF3300\">*</font>";
                // The folder input passes the column's own DataType through to the page as its
                // datatype attribute.
                html = string.Format("<td id=\"{0}_2\" align=\"right\"  class=\"TDBorder TDBGColor\"><nobr>{1}：</nobr></td><td id=\"{0}_1\" align=\"left\"  class=\"TDBorder\"><NoBr><input id=\"{0}\"  type=\"text\" columnid=\"{2}\" datatype=\"{7}\" canhide=\"{3}\" isrequired=\"{4}\" AllowDuplicate=\"{5}\" lablename=\"{6}\"/></NoBr></td>",
                    column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name,column.DataType);
                handled = true;
            }
            else if (column.DataType > 10)
            {
                // Here a DataType above 10 is used as the ID of another MD_Entity row, which is
                // then looked up.
                MD_Entity refEntity = objContext.MD_Entity.Where(e => e.ID == column.DataType).First();
                if (refEntity != null)
                {
                    // A constraint-enum reference becomes an empty select. A parententityid
                    // attribute is added only when the referenced entity has a ParentEntityID.
                    if (refEntity.Type == EntityType.ConstraintEnum)
                    {
                        html = string.Format("<td id=\"{0}_2\" align=\"right\"  class=\"TDBorder TDBGColor\"><nobr>{1}：</nobr></td><td id=\"{0}_1\" align=\"left\"  class=\"TDBorder\"><select lablename=\"{1}\" id=\"{0}\" datatype=\"{2}\" columnid=\"{3}\" canhide=\"{4}\"  {5}></select>",
                            column.FieldName, column.Name, column.DataType, column.ID, column.IsContainer ? 1 : 0, refEntity.ParentEntityID.HasValue ? "parententityid=\"" + refEntity.ParentEntityID.Value + "\"" : string.Empty);
                        handled = true;
                    }
                    else
                    {
                        // References to HR entities are not handled here, so they fall through to
                        // GetControlHTML.
                        if (!CommonHelper.IsHREntity(refEntity.ID))
                        {
                            string asterisk = column.AllowNull ? string.Empty : "<font color=\"#FF3300\">*</font>";
                            // listid="0" is added for every referenced entity type except
                            // Approval.
                            html = string.Format("<td id=\"{0}_2\" align=\"right\"  class=\"TDBorder TDBGColor\"><nobr>{1}：</nobr></td><td id=\"{0}_1\" align=\"left\"  class=\"TDBorder\"><NoBr><input id=\"{0}\"  type=\"text\" columnid=\"{2}\" datatype=\"{7}\" canhide=\"{3}\" isrequired=\"{4}\" AllowDuplicate=\"{5}\" lablename=\"{6}\" {8}/></NoBr></td>",
                            column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name, column.DataType,
                            refEntity.Type == EntityType.Approval ? string.Empty : "listid=\"0\"");
                            handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加endTr元素
        /// </summary>
        /// <param name="fieldsEachRow"></param>
        /// <param name="sb"></param>
        /// <param name="currentPos"></param>
        private static void AppendEndTr(int fieldsEachRow, StringBuilder sb, int currentPos)
        {
            // Writes </tr> only while a row is open. CalPos resets currentPos whenever it reaches
            // fieldsEachRow before the next append, so the value never goes above that limit.
            if (currentPos > 0 && currentPos <= fieldsEachRow)
            {
                sb.AppendLine("</tr>");
            }
        }

        /// <summary>
        /// 计算当前位置
        /// </summary>
        /// <param name="fieldsEachRow"></param>
        /// <param name="sb"></param>
        /// <param name="currentPos"></param>
        /// <returns></returns>
        private static int CalPos(int fieldsEachRow, StringBuilder sb, int currentPos)
        {
            // With fieldsEachRow = 2 the position goes 0 → 1 → 2. On the third field this call
            // closes the row and returns 0, so AppendHTML opens a new one.
            if (currentPos == fieldsEachRow)
            {
                currentPos = 0;
                sb.AppendLine("</tr>");
            }
            return currentPos;
        }

        /// <summary>
        /// 添加html文本
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="currentPos"></param>
        /// <param name="html"></param>
        /// <param name="placeOneRow">是否一行放满</param>
        /// <returns></returns>
        private static int AppendHTML(StringBuilder sb, int currentPos, string html, bool placeOneRow)
        {            
            // When no row is open, a new one is started. A full-row control opens and closes its
            // own row, leaving the position at 0, while a normal cell moves the position to 1.
            if (currentPos == 0)
            {
                sb.AppendLine("<tr>");
                sb.AppendLine(html);
                if (placeOneRow)
                {
                    sb.AppendLine("</tr>");
                }
                else
                {
                    currentPos++;
                }
            }
            else if (placeOneRow)
            {
                // A full-row control in the middle of a row ends that row early, even if it has
                // fewer than fieldsEachRow fields. With fieldsEachRow = 3 and position 1, a
                // textarea gives </tr><tr>textarea</tr> and the position is reset to 0.
                sb.AppendLine("</tr>");
                sb.AppendLine("<tr>");
                sb.AppendLine(html);
                sb.AppendLine("</tr>");
                currentPos = 0;
            }
            else
            {
                sb.AppendLine(html);
                currentPos++;
            }
            return currentPos;
        }

        /// <summary>
        /// 生成单据内容
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="fieldsEachRow"></param>
        /// <returns></returns>
        internal static string BuildBillContent(int entityId, int fieldsEachRow)
        {
            // Lays out every column of the entity in FieldOrder, with no JSON field selection. The
            // radio-button layout and the read-only fields from referenced records are never
            // produced on this path.
            try
            {
                EntityDesignEntities objContext = new EntityDesignEntities();
                {
                    // As in the other overload, First throws when no entity has this ID. Here the
                    // catch turns that into a returned message.
                    MD_Entity entity = objContext.MD_Entity.Where(e => e.ID == entityId).First();
                    StringBuilder sb = new StringBuilder();
                    string html = string.Empty;
                    if (entity != null)
                    {
                        sb.AppendFormat("<h1 style=\"text-align: center\"><span style=\"font-size: 40px\"><strong><u>{0}</u></strong></span></h1>", entity.Name);
                        sb.AppendLine();
                        sb.AppendLine(string.Format(
@"<table style=""padding-left: 20px; padding-right: 20px;width:100%"" valign=""middle"">
  <tr valign=""middle"">
    <td>
      <table width=""*"" border=""0"" align=""center"" valign=""middle"" id=""{0}"" ismaintable=""true""  class=""FormTable"">
        ", entity.TableName));
                        int currentPos = 0;
                        foreach (MD_EntityColumns column in entity.MD_EntityColumns.OrderBy(c => c.FieldOrder))
                        {
                            // The ID column never gets a form control.
                            if (column.FieldName == "ID")
                            {
                                continue;
                            }
                            currentPos = CalPos(fieldsEachRow, sb, currentPos);
                            html = string.Empty;
                            bool handled = false;
                            BuildRefEntityContent(objContext, column, ref html, ref handled);
                            bool placeOneRow = false;
                            if (!handled)
                            {
                                // ff is null, so a DataType 0 column always becomes a plain text
                                // input.
                                html = GetControlHTML(column, 2 * fieldsEachRow, null, out placeOneRow);
                            }
                            currentPos = AppendHTML(sb, currentPos, html, placeOneRow);
                        }
                        AppendEndTr(fieldsEachRow, sb, currentPos);
                        // The same html variable now holds the select-control list, so "[...]" or
                        // an empty string follows the form feed.
                        html = GetDetailContent(objContext, entity, sb);
                        sb.AppendLine("</table></td></tr></table>");
                    }
                    return sb.ToString() + '\f' + html;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                // Logs the error and returns only its message, with no form-feed separator, in
                // place of the markup.
                return ex.Message;
            }
        }
              
        /// <summary>
        /// 格式化标签名称
        /// </summary>
        /// <param name="entityPath"></param>
        /// <returns></returns>
        private static string FormatLableName(string entityPath)
        {
            // Drops the first path segment, then removes the remaining dots. "Order.Customer.Dept"
            // becomes "Customer.Dept" and then "CustomerDept". A path with no dot, such as
            // "Order", is returned as it is.
            int index = entityPath.IndexOf('.');

            if (index > -1)
            {
                entityPath = entityPath.Substring(index + 1);
            }
            return entityPath.Replace(".", string.Empty);

        }
       
        /// <summary>
        /// 获取子表弹出的按钮
        /// </summary>
        /// <returns></returns>
        private static string AppendButtons()
        {
            // Add and delete row images that call AddChildTableRow and DelChildTableRow. They are
            // placed at the top of each child-table area, with the fixed ids imgAdd and imgDel.
            return string.Format(@"<div id=""imgDiv"" style=""float:right""><img id=""imgAdd"" style=""cursor:pointer"" src=""../images/AddRow_Over.png"" title=""增加"" onclick=""AddChildTableRow()"">&nbsp;&nbsp;<img  id=""imgDel"" style=""cursor:pointer"" src=""../images/DelRow_Over.png"" title=""删除"" onclick=""DelChildTableRow()""></div>");
        }

        /// <summary>
        /// 获取列名对应的列结构
        /// </summary>
        /// <param name="name"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        private static MD_EntityColumns GetColumnByName(string name, EntityCollection<MD_EntityColumns> cols)
        {
            // Compares against the column's display Name, not FieldName, using exact ordinal
            // string equality. The first match wins, and null is returned when nothing matches.
            foreach (var c in cols)
            {
                if (c.Name == name)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// 表单中的控件列
        /// </summary>
        /// <param name="column"></param>
        /// <param name="totalCells"></param>
        /// <param name="ff"></param>
        /// <param name="placeOneRow">一行放满</param>
        /// <returns></returns>
        private static string GetControlHTML(MD_EntityColumns column, int totalCells, FormField ff, out bool placeOneRow)
        {
            // placeOneRow tells AppendHTML that this control takes the rest of the row. It stays
            // false unless a case below sets it.
            placeOneRow = false;
            string asterisk;
            if (!column.AllowNull)
            {
                asterisk = "<font color=\"#FF3300\">*</font>";
            }
            else
            {
                asterisk = string.Empty;
            }
            string result;
            switch (column.DataType)
            {

                // DataType 0 becomes a text input with datatype -1. If the JSON field asks for
                // radio items, it becomes a nested table of that many radio buttons instead.
                case 0:
                    {
                        if (ff != null && ff.RadioItems != 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendFormat(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td  class=""TDBorder"" id=""{0}_1"" align=""left"" colspan=""{2}""><table id=""{0}"" isradio=""1"" columnid=""{3}"" canhide=""{4}"" isrequired=""{5}"" AllowDuplicate=""{6}"" lablename=""{7}"">",
                                column.FieldName, asterisk + column.Name, totalCells - 1, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                            sb.AppendLine("<tr>");
                            // The radios are numbered from 1 to RadioItems and share the name
                            // Radio_{FieldName}. The rest of each label's markup comes from the
                            // resource string FormUtil_1, which is part of the format string, so
                            // it can use {0} and {1}.
                            for (int i = 1; i <= ff.RadioItems; i++)
                            {
                                sb.AppendFormat(
@"<td><input id=""rd_{0}_{1}"" type=""radio"" name=""Radio_{0}"" /><label for=""rd_{0}_{1}""" + EVTARIA.BPMN.Web.AppGlobalResources.MainResource.FormUtil_1, column.FieldName, i);
                            }
                            sb.AppendLine(" </tr></table></td>");
                            result = sb.ToString();
                            placeOneRow = true;
                        }
                        else
                        {
                            result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td  class=""TDBorder"" id=""{0}_1"" align=""left""><input id=""{0}"" type=""text"" columnid=""{2}"" canhide=""{3}"" datatype=""-1"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></td>",
                            column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        }
                        break;
                    }
                case 1:
                    {
                        // DataType 1 is sent to the page as datatype 0. Together with case 0 this
                        // gives datatype = DataType - 1, the same mapping the child-row version
                        // uses.
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td  class=""TDBorder"" id=""{0}_1"" align=""left""><input id=""{0}"" type=""text"" columnid=""{2}"" canhide=""{3}"" datatype=""0"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></td>",
                        column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        break;
                    }
                case 2:
                    {
                        // String lengths up to 64 get a normal cell. Lengths from 65 to 150 get an
                        // input that spans the rest of the row at 98.5% width. Longer strings get
                        // a 4-row textarea. For FieldLength 100 and totalCells 6, the input cell
                        // gets colspan 5.
                        if (column.FieldLength <= 150)
                        {
                            placeOneRow = column.FieldLength > 64;
                            result = string.Format(                                
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left"" {8} class=""TDBorder""><input isstring=""1"" id=""{0}"" type=""text"" maxlength=""{2}"" columnid=""{3}"" canhide=""{4}"" isrequired=""{5}"" AllowDuplicate=""{6}"" lablename=""{7}"" {9}/>",
                                column.FieldName, asterisk + column.Name, column.FieldLength, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name
                                , placeOneRow ? string.Format(" colspan=\"{0}\" ", totalCells - 1) : string.Empty, placeOneRow ? "style=\"width:98.5%\"" : string.Empty);
                        }
                        else
                        {
                            result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left"" colspan=""{2}""  class=""TDBorder""><textarea isstring=""1"" id=""{0}"" rows=""{3}"" columnid=""{4}"" style=""width:98.5%"" canhide=""{5}"" isrequired=""{6}"" AllowDuplicate=""{7}"" lablename=""{8}"" maxlength=""{9}"" maxlen=""{9}""></textarea>",
                                column.FieldName, asterisk + column.Name, totalCells - 1, 4, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name, column.FieldLength);
                            placeOneRow = true;
                        }

                        break;
                    }
                case 3:
                case 4:
                case 5:
                    {
                        // For DataType 3, 4 and 5 the page gets datatype 6, 7 and 8.
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left""  class=""TDBorder""><input isstring=""1"" id=""{0}"" type=""text"" columnid=""{2}"" datatype=""{3}"" canhide=""{4}"" isrequired=""{5}"" AllowDuplicate=""{6}"" lablename=""{7}""/></td>",
                        column.FieldName, asterisk + column.Name,column.ID,column.DataType + 3, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        break;
                    }
                case 6:
                    {
                        // Checkboxes have no required marker and no isrequired or AllowDuplicate
                        // attributes.
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left""  class=""TDBorder""><input id=""{0}"" type=""checkbox""  columnid=""{2}"" canhide=""{3}"" lablename=""{4}""/>",
                        column.FieldName, column.Name, column.ID, column.IsContainer ? 1 : 0, column.Name);
                        break;
                    }
                case 7:
                    {
                        // An image has no label cell. Its colspan 2 fills both cells of one field
                        // slot, so it still counts as a single position.
                        result = string.Format(
@"<td id=""{0}_1"" align=""left"" colspan=""2"" class=""TDBorder""><image id=""{0}"" title=""{1}"" class=""img"" height=""100px"" columnid=""{2}"" canhide=""{3}"" lablename=""{4}"" isrequired=""{5}"" src=""../images/NoImage.png""/>",
                        column.FieldName, column.Name, column.ID, column.IsContainer ? 1 : 0, column.Name, column.AllowNull ? 0 : 1);
                        break;
                    }
                case 8:
                    {
                        // An Office document spans all totalCells, label cell included, and always
                        // gets a full row of its own at a fixed height of 500px.
                        result = string.Format(
@"<td id=""{0}_1"" style=""width:98.5%;height:500px;"" colspan=""{1}"" class=""TDBorder""><div id=""{0}"" placefor=""office"" type=""doc"" colname=""{0}"" style=""text-align: center;width:100%;height:100%;"">Office文档控件，默认加载word文档，可以通过点击工具条上的“源码”按钮，修改此控件的type属性为“xls”来加载excel文档</div>",
                        column.FieldName, totalCells);
                        placeOneRow = true;
                        break;
                    }
                case 9:
                    {
                        // DataType 9 becomes an 18-row textarea marked isntext, spanning the rest
                        // of the row.
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left"" colspan=""{2}""  class=""TDBorder""><textarea isstring=""1"" id=""{0}"" rows=""18"" columnid=""{3}"" style=""width:98.5%"" canhide=""{4}"" isrequired=""{5}"" AllowDuplicate=""{6}"" lablename=""{7}"" isntext=""true""></textarea>",
                        column.FieldName, asterisk + column.Name, totalCells - 1, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        placeOneRow = true;
                        break;
                    }
                case 27:
                    {
                        // Cases 27, 20 and 26 produce text inputs wrapped in NoBr, with datatype
                        // 1, 2 and 3 in that order.
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left""  class=""TDBorder""><NoBr><input id=""{0}"" type=""text"" columnid=""{2}"" datatype=""1"" canhide=""{3}"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></NoBr></td>",
                        column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        break;
                    }
                case 20:
                    {
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left""  class=""TDBorder""><NoBr><input id=""{0}"" type=""text"" columnid=""{2}"" datatype=""2"" canhide=""{3}"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></NoBr></td>",
                        column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        break;
                    }
                case 26:
                    {
                        result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td id=""{0}_1"" align=""left""  class=""TDBorder""><NoBr><input id=""{0}"" type=""text"" columnid=""{2}"" datatype=""3"" canhide=""{3}"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></NoBr></td>",
                        column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                        break;
                    }
                default:
                    // Any other DataType gets a plain text input with no datatype attribute.
                    result = string.Format(
@"<td id=""{0}_2"" align=""right""  class=""TDBorder TDBGColor""><nobr>{1}：</nobr></td><td  class=""TDBorder"" id=""{0}_1"" align=""left""><input id=""{0}"" type=""text"" columnid=""{2}"" canhide=""{3}"" isrequired=""{4}"" AllowDuplicate=""{5}"" lablename=""{6}""/></td>",
                    column.FieldName, asterisk + column.Name, column.ID, column.IsContainer ? 1 : 0, column.AllowNull ? 0 : 1, column.AllowDuplicate ? 1 : 0, column.Name);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 建立子表HTML内容
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entity"></param>
        /// <param name="sbHtml"></param>
        /// <param name="fes"></param>
        private static StringBuilder GetDetailContent(EntityDesignEntities objContext, MD_Entity entity, StringBuilder sbHtml, List<FormEntity> fes)
        {
            // Starts with "[" so that the entries added by each tab can be closed into a list at
            // the end.
            StringBuilder ddlControl = new StringBuilder("[");

            // Finds every column, in any entity, whose DataType equals this entity's ID. Each
            // entity that owns such a column is a candidate child table.
            var columns = objContext.MD_EntityColumns.Where(c => c.DataType == entity.ID);

            if (columns.Count() > 0)
            {
                StringBuilder sb = new StringBuilder();
                // The tab strip is built in its own builder and copied into sbHtml only when at
                // least one tab is kept, so no empty strip is left in the form.
                sb.AppendFormat(@"<tr><td colspan=""12""><table><tr><td align=""center""><br/><div>{0}<ul class=""tabTitle02 ContentDiv"">",
                        AppendButtons());
                List<EntityCol> mds = new List<EntityCol>();
                int i = 0;
                foreach (var col in columns)
                {
                    
                    // col.EntityID is the entity that owns the referencing column, which becomes
                    // the child table.
                    var refEntity = objContext.MD_Entity.Where(e => e.ID == col.EntityID).First();

                    // An entity that references the parent through several columns gets only one
                    // tab. The first such column becomes its Col.
                    if (mds.Count(e => e.Entity.ID == refEntity.ID) == 0)
                    {
                        string entityName = refEntity.Name;
                        var entities = fes.Where(f => f.EntityPath == entityName);
                        // A tab is added only when the JSON has a group for that entity. This also
                        // lets the called overload find that group with First.
                        if (entities.Count() > 0)
                        {
                            // i grows only when a tab is added, so tab numbers run 1, 2, 3 without
                            // gaps.
                            i++;
                            sb.AppendFormat(
@"<li><a href=""javascript:ShowTabContent({0})"" id=""a{0}"" class=""normal-btn""><span class=""btn-c"">{1}</span></a></li>",
                                i, refEntity.Name);
                            mds.Add(new EntityCol() { Index = i, Entity = refEntity, Col = col });
                        }
                    }
                }
                sb.Append("</ul><div id=\"childTabs\" style=\"width:720px\">");
                foreach (var entityCol in mds)
                {
                    // Each tab's select controls are appended to ddlControl as it is built.
                    sb.Append(GetDetailContent(objContext, entityCol.Col, ddlControl, fes, entityCol.Entity, entityCol.Index));
                }
                sb.Append("</div></td></tr></table></td></tr>");

                if (mds.Count > 0)
                {
                    sbHtml.Append(sb);
                }
            }
            // Removes the trailing comma of the last entry, or the lone "[" when there were none.
            // An empty list therefore comes back as an empty builder with no "]". For example,
            // "[{x}," becomes "[{x}]".
            ddlControl.Length -= 1;

            if (ddlControl.Length > 0)
            {
                ddlControl.Append("]");
            }

            return ddlControl;
        }

        /// <summary>
        /// 建立子表HTML内容
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entity"></param>
        /// <param name="sb"></param>
        private static string GetDetailContent(EntityDesignEntities objContext, MD_Entity entity, StringBuilder sb)
        {
            // Does the same as the JSON-driven overload, but keeps every entity that references
            // this one. It writes straight into sb whenever any referencing column exists, and
            // returns the list as a string.
            StringBuilder ddlControl = new StringBuilder("[");

            var columns = objContext.MD_EntityColumns.Where(c => c.DataType == entity.ID);

            if (columns.Count() > 0)
            {
                sb.AppendFormat(@"<tr><td colspan=""12""><table><tr><td align=""center""><br/><div>{0}<ul class=""tabTitle02 ContentDiv"">",
                        AppendButtons());
                List<EntityCol> mds = new List<EntityCol>();
                // i starts at 1 and grows for every referencing column, including those of an
                // entity that already has a tab. If entity A owns two such columns and B one, A
                // gets tab 1 and B gets tab 3.
                int i = 1;
                foreach (var col in columns)
                {
                    var refEntity = objContext.MD_Entity.Where(e => e.ID == col.EntityID).First();
                    
                    if (mds.Count(e => e.Entity.ID == refEntity.ID) == 0)
                    {
                        sb.AppendFormat(
@"<li><a href=""javascript:ShowTabContent({0})"" id=""a{0}"" class=""normal-btn""><span class=""btn-c"">{1}</span></a></li>",
                            i, refEntity.Name);

                        mds.Add(new EntityCol() { Index = i, Entity = refEntity, Col = col });
                    }
                    i++;
                }
                sb.Append("</ul><div id=\"childTabs\" style=\"width:720px\">");
                foreach (var entityCol in mds)
                {
                    sb.Append(GetDetailContent(objContext, entityCol.Col, ddlControl, entityCol.Entity, entityCol.Index));
                }
                sb.Append("</div></td></tr></table></td></tr>");
            }
            // Same trimming as the other overload: the last comma or the lone "[" is removed, and
            // "]" is added only when entries remain.
            ddlControl.Length -= 1;

            if (ddlControl.Length > 0)
            {
                ddlControl.Append("]");
            }
            return ddlControl.ToString();
        }

        /// <summary>
        /// 引用表的控件
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="ddlControl"></param>
        /// <param name="sb"></param>
        /// <param name="entity"></param>
        /// <param name="column"></param>
        private static bool BuildRefEntityDetailContent(EntityDesignEntities objContext, StringBuilder ddlControl,
            StringBuilder sb, MD_Entity entity, MD_EntityColumns column)
        {
            // The child-row version of BuildRefEntityContent. It writes the cell straight into sb
            // and returns true only when it did. Folder-type columns are not handled here; the
            // child-row GetControlHTML gives them datatype 88.
            bool handled = false;
            if (column.DataType > 10)
            {
                MD_Entity refEntity = objContext.MD_Entity.Where(e => e.ID == column.DataType).First();
                if (refEntity != null)
                {
                    if (refEntity.Type == EntityType.ConstraintEnum)
                    {
                        // The select's id, "TableName_FieldName", is the ControlName recorded just
                        // below. It is also the value that related read-only cells use in
                        // datasourcecontrol.
                        sb.AppendFormat("<td class=\"TDBorder\"><select datatype=\"{0}\" id=\"{1}_{2}\" {3}></select>",
                            column.DataType, entity.TableName, column.FieldName, refEntity.ParentEntityID.HasValue ? "parententityid=\"" + refEntity.ParentEntityID.Value + "\"" : string.Empty);
                        ddlControl.Append("{");
                        // Adds an entry such as
                        // {"ControlName":"T_F","RefEntityID":"42","AllowNull":"1"} followed by a
                        // comma. AllowNull is "1" when the column accepts empty values.
                        ddlControl.AppendFormat("\"ControlName\":\"{0}_{1}\",\"RefEntityID\":\"{2}\",\"AllowNull\":\"{3}\"", entity.TableName, column.FieldName, column.DataType, column.AllowNull ? 1 : 0);
                        ddlControl.Append("},");
                        handled = true;
                    }
                    else
                    {
                        if (!CommonHelper.IsHREntity(refEntity.ID))
                        {
                            // Non-HR references become text inputs. As in the main form,
                            // listid="0" is added except for Approval entities.
                            sb.AppendFormat("<td class=\"TDBorder\"><nobr><input id=\"{0}_{1}\" type=\"text\"  datatype=\"{2}\" {3}/></nobr></td>", entity.TableName, column.FieldName, column.DataType,
                                (refEntity.Type == EntityType.Approval ? string.Empty : ("listid=\"0\"")));
                            handled = true;
                        }
                    }
                }
            }
            return handled;
        }

        /// <summary>
        /// 建立子表HTML内容
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="col"></param>
        /// <param name="ddlControl"></param>
        /// <param name="fes"></param>
        /// <param name="entity"></param>
        /// <param name="index"></param>
        private static string GetDetailContent(EntityDesignEntities objContext, MD_EntityColumns col, StringBuilder ddlControl, List<FormEntity> fes, MD_Entity entity, int index)
        {
            // Builds one child-table tab from its JSON group. First throws if the entity has no
            // group, which is why the caller only passes entities it has already matched.
            StringBuilder sb = new StringBuilder();
            var fe = fes.First(f => f.EntityPath == entity.Name);
            bool isAttachment = entity.Type == EntityType.Attachment;
            
            sb.AppendFormat("<div class=\"tabc_border\" id=\"tab{0}\" style=\"height: 150px\">", index);
            // The table's isrequired attribute is the group's RequireRow. isattachmentdetail is 1
            // only for attachment entities. The header's first cell is a select-all checkbox.
            sb.AppendFormat("<table class=\"FormTable\" id=\"{0}\" canhide=\"1\" ischild=\"1\" refcolname=\"{1}\" isrequired=\"{2}\" isattachmentdetail=\"{3}\"><thead style=\"background-image: url('../images/back.png'); background-repeat: repeat-x\"><tr><td align=\"center\"><input type=\"checkbox\" onclick=\"MarkCheckbox(this,'{0}')\"/></td>",
               entity.TableName, col.FieldName, fe.RequireRow, isAttachment ? 1 : 0);
            foreach (var ff in fe.Fields)
            {
                MD_EntityColumns column = GetColumnByName(ff.Name,entity.MD_EntityColumns);
                // A header cell is written for each JSON field except the column that links to the
                // parent, the ID column and attachment columns. Fields with no matching column
                // still get a header showing their encoded name, with an empty colname.
                if (column == null || (column != col && column.FieldName != "ID" && column.DataType != (int)EntityDefine.DataType.Attachment))
                {
                    string asterisk = column == null || column.AllowNull ? string.Empty : "<font color=\"#FF3300\">*</font>";
                    // Required columns are marked with isrequired="1" and an asterisk. Fields
                    // flagged as sums get sumcol, and a non-empty Expression is HTML-encoded into
                    // an expression attribute.
                    sb.AppendFormat("<td align=\"center\" isrequired=\"{0}\" colname=\"{1}\" colshowname=\"{6}\" allowduplicate=\"{2}\" {3} {5}>{4}</td>",
                                    column == null || column.AllowNull ? "0" : "1", column == null ? string.Empty : column.FieldName,
                                    column != null && column.AllowDuplicate ? "1" : "0", ff.IsSum ? "sumcol=\"true\"" : string.Empty, column == null ? HttpUtility.HtmlEncode(ff.Name) : asterisk + column.Name,
                        !string.IsNullOrEmpty(ff.Expression) ? string.Format("expression=\"{0}\"",HttpUtility.HtmlEncode(ff.Expression)) : string.Empty,column == null ? HttpUtility.HtmlEncode(ff.Name) : column.Name);
                    if (column != null && column.DataType > 10)
                    {
                        // Reference columns are followed by header cells for the fields picked
                        // from the referenced record, using the same path match as the main form.
                        var relatedEntities = fes.Where(f => f.EntityPath == entity.Name + "." + column.Name || f.EntityPath.StartsWith(entity.Name + "." + column.Name + "."));
                        foreach (var refEntity in relatedEntities)
                        {
                            foreach (var refColumn in refEntity.Fields)
                            {
                                sb.AppendFormat("<td align=\"center\" isrequired=\"0\" allowduplicate=\"1\" {0}>{1}{2}</td>",
                                   refColumn.IsSum ? "sumcol=\"true\"" : string.Empty, HttpUtility.HtmlEncode(FormatLableName(refEntity.EntityPath)), HttpUtility.HtmlEncode(refColumn.Name));
                            }
                        }
                    }
                }
            }
            // The body has one template row, tr_{TableName}, which starts with a row-selection
            // checkbox.
            sb.AppendFormat("</tr></thead><tbody><tr id=\"tr_{0}\"><td align=\"center\" class=\"TDBorder\"><input type=\"checkbox\"></td>", entity.TableName);
            foreach (var ff in fe.Fields)
            {
                bool handled = false;
                MD_EntityColumns column = GetColumnByName(ff.Name,entity.MD_EntityColumns);
                // The body loop skips the parent-linking, ID and attachment columns in the same
                // way as the header loop. Fields with no matching column fall through to a
                // read-only placeholder.
                if (column != null)
                {
                    if (column == col || column.FieldName == "ID" || column.DataType == (int)EntityDefine.DataType.Attachment)
                    {
                        handled = true;
                    }

                    // Reference columns are drawn by BuildRefEntityDetailContent when it can
                    // handle them. Any other field uses the child-row GetControlHTML.
                    if (!handled && BuildRefEntityDetailContent(objContext, ddlControl, sb, entity, column))
                    {
                        handled = true;
                    }
                }
                if (!handled)
                {
                 sb.Append(GetControlHTML(entity, column));
                }

                if (column != null && column.DataType > 10)
                {
                    var relatedEntities = fes.Where(f => f.EntityPath == entity.Name + "." + column.Name || f.EntityPath.StartsWith(entity.Name + "." + column.Name + "."));
                    foreach (var refEntity in relatedEntities)
                    {
                        foreach (var refColumn in refEntity.Fields)
                        {
                            if (refColumn.DataType == (int)EntityDefine.DataType.Photo)
                            {
                                // Related photo fields show a 50px image. The related field is
                                // linked to its reference control through datasourcecontrol
                                // "TableName_FieldName".
                                sb.AppendFormat("<td class=\"TDBorder\"><image title=\"{0}\" height=\"50px\" datasourcecontrol=\"{1}_{2}\" fullcolumnname=\"{3}.{4}\" src=\"../images/NoImage.png\"/>",
                                    HttpUtility.HtmlEncode(refColumn.Name), entity.TableName, column.FieldName, column.DataType, HttpUtility.HtmlEncode(refColumn.FieldName));
                            }
                            else
                            {
                                sb.AppendFormat("<td class=\"TDBorder\"><nobr><input datasourcecontrol=\"{0}_{1}\" type=\"text\"  readonly class=\"ReadOnly\" fullcolumnname=\"{2}.{3}\"/></nobr></td>",
                                    entity.TableName, column.FieldName, HttpUtility.HtmlEncode(refEntity.EntityPath), HttpUtility.HtmlEncode(refColumn.Name));
                            }
                        }
                    }
                }
            }
            // Closes the template row, the table and the tab's div.
            sb.Append("</tr></tbody></table></div>");
            return sb.ToString();
        }

        /// <summary>
        /// 建立子表HTML内容
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="col"></param>
        /// <param name="ddlControl"></param>
        /// <param name="entity"></param>
        /// <param name="index"></param>
        private static string GetDetailContent(EntityDesignEntities objContext, MD_EntityColumns col, StringBuilder ddlControl, MD_Entity entity, int index)
        {
            // Builds a child table from all of the entity's columns in FieldOrder, with no JSON
            // selection. Any select controls are added to the shared ddlControl.
            StringBuilder sb = new StringBuilder();
            // Index 0 is the inner-detail case and is drawn as a full-width row. Any other index
            // is drawn as a tab panel with that number.
            if (index == 0)
            {
                sb.Append("<tr><td colspan=\"12\" align=\"center\"><br/>");
            }
            else
            {
                sb.AppendFormat("<div class=\"tabc_border\" id=\"tab{0}\" style=\"height: 150px\">", index);
            }
            // Only the index-0 form gets a caption with the entity name. The tab forms rely on the
            // tab title.
            sb.AppendFormat("<table class=\"FormTable\" id=\"{0}\" canhide=\"1\" ischild=\"1\" refcolname=\"{1}\" isattachmentdetail=\"{2}\">{3}<thead style=\"background-image: url('../images/back.png'); background-repeat: repeat-x\"><tr><td align=\"center\"><input type=\"checkbox\" onclick=\"MarkCheckbox(this,'{0}')\"/></td>",
                entity.TableName, col.FieldName, entity.Type == EntityType.Attachment ? 1 : 0,
                index > 0 ? string.Empty : string.Format("<caption><span style=\"font-size: 20px\"><strong>{0}</strong></span></caption>", entity.Name));
            var columns = entity.MD_EntityColumns.OrderBy(c => c.FieldOrder);
            foreach (var column in columns)
            {
                // Besides the parent-linking, ID and attachment columns, inner-entity columns are
                // also left out of the header, so the detail table never nests another one.
                if (column != col && column.FieldName != "ID" && column.DataType != (int)EntityDefine.DataType.Attachment && column.DataType != (int)FormFieldDataType.InnerEntityType)
                {
                    string asterisk = column.AllowNull ? string.Empty : "<font color=\"#FF3300\">*</font>";
                    sb.AppendFormat("<td align=\"center\" isrequired=\"{0}\" colname=\"{1}\" allowduplicate=\"{2}\">{3}</td>",
                        column.AllowNull ? "0" : "1", column.FieldName, column.AllowDuplicate ? "1" : "0", asterisk + column.Name);
                }
            }
            sb.AppendFormat("</tr></thead><tbody><tr id=\"tr_{0}\"><td align=\"center\" class=\"TDBorder\"><input type=\"checkbox\"></td>", entity.TableName);
            // The body walks the same ordered columns with the same filters, so each body cell
            // sits under its header.
            foreach (var column in columns)
            {
                if (column != col && column.FieldName != "ID" && column.DataType != (int)EntityDefine.DataType.Attachment && column.DataType != (int)FormFieldDataType.InnerEntityType
                    && !BuildRefEntityDetailContent(objContext, ddlControl, sb, entity, column))
                {
                    sb.Append(GetControlHTML(entity, column));
                }
            }
            sb.Append("</tr></tbody></table>");
            // The opening depends on index, but the closing depends on the entity ID. The call
            // from BuildBillContent passes index 0 together with the joint-hearing entity, so its
            // row opening is closed by </td></tr>.
            if (entity.ID == DigitalConstant.JOINT_HEARING_DETAIL_ENTITY_ID)
            {
                sb.Append("</td></tr>");
            }
            else
            {
                sb.Append("</div>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 子表中的控件列
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="column"></param>
        private static string GetControlHTML(MD_Entity entity, MD_EntityColumns column)
        {
            // Child-row cells have no label. The required and duplicate rules sit on the header
            // cells written by the callers.
            string result;
            if (column == null)
            {
                // A placeholder for JSON fields whose names match no column, so the row keeps one
                // cell per header.
                result = "<td class=\"TDBorder\"><input type=\"text\" readonly class=\"ReadOnly\"/></td>";
            }
            else if (entity.Type == EntityType.Attachment && column.FieldName == "FileName")
            {
                // The FileName column of an attachment entity becomes a select with id
                // TableName_FieldName.
                result = string.Format("<td class=\"TDBorder\"><select isstring=\"1\" id=\"{0}_{1}\"></select>",
                                       entity.TableName, column.FieldName);
            }
            else
            {
                switch (column.DataType)
                {
                    case 0:
                    case 1:
                        {
                            // DataType 0 and 1 are sent to the page as datatype -1 and 0.
                            result = string.Format("<td class=\"TDBorder\"><nobr><input type=\"text\" datatype=\"{0}\"/></nobr></td>", column.DataType - 1);
                            break;
                        }
                    case 2:
                        {
                            // Strings of up to 100 characters get an input. Lengths from 101 to
                            // 150 get a 2-row textarea, and longer ones a 4-row textarea. For
                            // example, FieldLength 120 gives rows="2".
                            if (column.FieldLength <= 100)
                            {
                                result = string.Format("<td class=\"TDBorder\"><input isstring=\"1\" type=\"text\" maxlength=\"{0}\"/></td>", column.FieldLength);
                            }
                            else
                            {
                                result = string.Format("<td class=\"TDBorder\"><textarea isstring=\"1\" rows=\"{0}\" maxlength=\"{1}\" maxlen=\"{1}\"></textarea></td>",
                                                column.FieldLength <= 150 ? 2 : 4, column.FieldLength);
                            }
                            break;
                        }
                    case 3:
                    case 4:
                    case 5:
                        {
                            // As in the main form, DataType 3 to 5 become datatype 6 to 8.
                            result = string.Format("<td class=\"TDBorder\"><input isstring=\"1\" type=\"text\" datatype=\"{0}\" /></td>", column.DataType + 3);
                            break;
                        }
                    case 6:
                        {
                            result = "<td class=\"TDBorder\"><input type=\"checkbox\"/></td>";
                            break;
                        }
                    case 7:
                        {
                            // Image cells carry colname so that each picture can be matched to its
                            // column.
                            result = string.Format("<td class=\"TDBorder\"><image class=\"img\" colname=\"{0}\" src=\"../images/NoImage.png\" height=\"50px\"/></td>", column.FieldName);
                            break;
                        }
                    case 9:
                        {
                            result = "<td class=\"TDBorder\"><textarea isstring=\"1\" rows=\"18\"></textarea></td>";
                            break;
                        }
                    case 27:
                        {
                            // Cases 27, 20 and 26 map to datatype 1, 2 and 3 as in the main form,
                            // and also get an id of TableName_FieldName.
                            result = string.Format("<td class=\"TDBorder\"><nobr><input id=\"{0}_{1}\" type=\"text\" datatype=\"1\" /></nobr></td>", entity.TableName, column.FieldName);
                            break;
                        }
                    case 20:
                        {
                            result = string.Format("<td class=\"TDBorder\"><nobr><input id=\"{0}_{1}\" type=\"text\" datatype=\"2\" /></nobr></td>", entity.TableName, column.FieldName);
                            break;
                        }
                    case 26:
                        {
                            result = string.Format("<td class=\"TDBorder\"><nobr><input id=\"{0}_{1}\" type=\"text\" datatype=\"3\" /></nobr></td>", entity.TableName, column.FieldName);
                            break;
                        }
                    case (int)FormFieldDataType.FolderType:
                        {
                            // Folder-type columns, which BuildRefEntityDetailContent skips, get
                            // datatype 88 here.
                            result = string.Format("<td class=\"TDBorder\"><nobr><input id=\"{0}_{1}\" type=\"text\" datatype=\"88\" /></nobr></td>", entity.TableName, column.FieldName);
                            break;
                        }
                    default:
                        {
                            // Covers DataType 8 and every other unlisted type with a plain text
                            // input.
                            result = "<td class=\"TDBorder\"><input type=\"text\" /></td>";
                            break;
                        }
                }
            }
            return result;
        }

        #region 子表实体对象
        /// <summary>
        /// Ties a tab number to its child entity and to the column through which that entity points
        /// at the parent. That column is written as refcolname and left out of the child table's
        /// cells.
        /// </summary>
        private class EntityCol
        {
            public int Index { get; set; }
            public MD_Entity Entity { get; set; }
            public MD_EntityColumns Col { get; set; }
        }
        #endregion
    }    
}
