/*
 * Helpers that form-loading code uses to look up HR and folder records through an Entities context
 * and to write client-side JavaScript into a shared StringBuilder. The lookup methods treat an ID
 * of 0 as no record and return null without querying. Each script writer appends one call to a
 * page-side function such as SetControlValue or SetDateTime. Option lists first declare var obj,
 * bound to a jQuery selector, inside a braces block. AppendOption then writes calls against that
 * obj, so it is only used inside such a block. AppendFormLoaded appends the closing steps: showing
 * the first tab and calling an optional OnFormLoaded hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.Objects;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.WebService;

namespace EVTARIA.BPMN.Web.Common
{
    public static class FormLoadUtil
    {
        /// <summary>
        /// Matches on the employee's User column, not its ID, and returns the first match or null
        /// when none exists.
        /// </summary>
        internal static HR_Employee GetEmployeeByUserID(Entities objContext, int userId)
        {
            if (userId == 0)
                return null;
            return objContext.HR_Employee.FirstOrDefault(e => e.User == userId);
        }

        internal static HR_Employee GetEmployeeByID(Entities objContext, int id)
        {
            if (id == 0)
                return null;
            return objContext.HR_Employee.FirstOrDefault(e => e.ID == id);
        }

        internal static HR_Position GetPositionByUserID(Entities objContext, int userId)
        {
            if (userId == 0)
                return null;
            // Include loads the related position in the same query, so e.HR_Position is filled
            // when it is read below; a user with no employee row yields null.
            var e = objContext.HR_Employee.Include("HR_Position").FirstOrDefault(em => em.User == userId);
            if (e == null)
                return null;
            return e.HR_Position;
        }

        internal static HR_Position GetPositionByID(Entities objContext, int id)
        {
            if (id == 0)
                return null;
            return objContext.HR_Position.FirstOrDefault(e => e.ID == id);
        }

        internal static HR_Organization GetOrganizationByID(Entities objContext, int id)
        {
            if (id == 0)
                return null;
            return objContext.HR_Organization.FirstOrDefault(e => e.ID == id);
        }

        internal static DM_Folder GetFolderByID(Entities objContext, int id)
        {
            if (id == 0)
                return null;
            return objContext.DM_Folder.FirstOrDefault(e => e.ID == id);
        }

        internal static void InitTable(StringBuilder js, string controlName, bool readOnly)
        {
            // bool.ToString gives "True" or "False", so ToLower turns it into a JavaScript
            // literal, for example InitTable('grid1',true);.
            js.AppendLine(string.Format("InitTable('{0}',{1});", controlName, readOnly.ToString().ToLower()));
        }

        internal static void SetRequiredFlag(StringBuilder js, string controlName)
        {
            js.AppendLine(string.Format("SetRequiredFlag('{0}');", controlName));
        }

        internal static void SetControlValue(StringBuilder js, string controlName, string value, string text, int? userId = null)
        {
            // Only text is passed through EncodeStrForJS. When userId has a value it becomes a
            // fourth argument, for example SetControlValue('c1','5', 'Sales',12); with null the
            // call has three arguments.
            js.AppendLine(string.Format("SetControlValue('{0}','{1}', '{2}'{3});", 
                        controlName, value, CommonHelper.EncodeStrForJS(text),
                userId == null ? string.Empty : ","+userId.Value));
        }

        internal static void CheckCheckBox(StringBuilder js, string controlName)
        {
            js.AppendLine(string.Format("CheckCheckBox('{0}');", controlName));
        }

        internal static void SetDateTime(StringBuilder js, string controlName, bool includeTime)
        {
            // The date comes from the server clock when the script is built, formatted as
            // yyyy-MM-dd, with HH:mm added when includeTime is true.
            js.AppendLine(string.Format("SetDateTime('{0}','{1}');", controlName, DateTime.Now.ToString(includeTime ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd")));
        }

        internal static void AppendDateTime(StringBuilder js, string controlName, bool includeTime)
        {
            js.AppendLine(string.Format("AppendDateTime('{0}',{1});", controlName, includeTime.ToString().ToLower()));
        }

        internal static void AppendReadOnly(StringBuilder js, string controlName)
        {
            js.AppendLine(string.Format("AppendReadOnly('{0}');", controlName));
        }

        internal static void AppendSelectImg(StringBuilder js, int? type, string controlName)
        {
            // type is written unquoted as the first argument and controlName quoted as the second.
            js.AppendLine(string.Format("InsertSelectImg({0},'{1}');", type, controlName));
        }

        internal static void AppendAttachmentOptions(StringBuilder js, MD_Entity entity,int bizId, int entityId, Entities objContext)
        {
            var attachments = 
                from a in objContext.AM_Attachment
                where a.BizID == bizId
                && a.EntityID == entityId
                select a;
            // Nothing is written when the business record has no attachments, so no obj variable
            // is declared in that case.
            if (attachments.Count() > 0)
            {
                // Targets the element whose id is the entity's table name followed by _FileName;
                // AppendFormat adds no line break, so the opening brace lands on the same line.
                js.AppendFormat("var obj = $('#{0}_FileName');", entity.TableName);
                js.AppendLine("{");
                foreach (var att in attachments)
                {
                    // Each attachment name serves as both the option value and its text.
                    AppendOption(js, att.Name, att.Name);
                }
                js.AppendLine("}");
            }
        }

        internal static void AppendAssistantData(MD_Entity entity, StringBuilder js, Entities objContext, FD_ControlColumn cc,
            bool notLoadData = false)
        {
            bool hasNull = false;
            // Only a positive column ID is looked up; that column's AllowNull decides whether a
            // blank option is offered, and hasNull stays false when no column matches.
            if (cc.ColumnID > 0 && cc.ColumnID != null)
            {
                MD_EntityColumns col = entity.MD_EntityColumns.Where(c => c.ID == cc.ColumnID).FirstOrDefault();
                if (col != null)
                {
                    hasNull = col.AllowNull;
                }
            }
            
            // With notLoadData the list data is skipped and at most the blank option is written.
            if (notLoadData)
            {
                if (hasNull)
                {
                    js.AppendFormat("var obj = $('#{0}');", cc.ControlName);
                    js.AppendLine("{");
                    AppendOption(js, "0", string.Empty);
                    js.AppendLine("}");
                }
                return;
            }
            // cc.DataType is passed on as the entity ID whose assistant data fills the list.
            AppendOptions(hasNull, js, cc.ControlName, cc.DataType, objContext);
        }

        internal static void AppendOptions(bool addEmpty, StringBuilder js, string controlName, int entityId, Entities objContext)
        {
            // A null or empty result writes nothing, not even the blank option.
            List<NumberNameEntity> datas = AssistantData.GetData(objContext, entityId);
            if (datas != null && datas.Count > 0)
            {
                js.AppendFormat("var obj = $('#{0}');", controlName);
                js.AppendLine("{");
                if(addEmpty)
                    AppendOption(js, "0", string.Empty);
                foreach (var item in datas)
                {
                    AppendOption(js, item.ID.ToString(), item.Name);
                }
                js.AppendLine("}");
            }
        }

        private static void AppendOption(StringBuilder js, string value, string text)
        {
            // Both value and text are escaped for JavaScript before being put in single quotes;
            // obj must already be declared by the caller's block.
            js.AppendLine(string.Format("AppendOption(obj,'{0}','{1}');",
                CommonHelper.EncodeStrForJS(value), CommonHelper.EncodeStrForJS(text)));
        }

        internal static void AppendFormLoaded(StringBuilder js)
        {
            js.AppendLine("ShowTabContent(1);");
            // The typeof check lets pages without an OnFormLoaded function finish loading without
            // a script error.
            js.AppendLine(@"if(typeof(OnFormLoaded) != 'undefined')
            {
                OnFormLoaded();                
            }  ");
        }

        public static string GetRefColValue(Entities objContext, int dataType, int id)
        {
            // Reuses the lookup SQL for the data type: everything from the first " where" on is
            // cut off and replaced by an ID filter, so "select ID, Name from T where X=1" with id
            // 7 becomes "select ID, Name from T where ID=7". If the SQL has no " where", IndexOf
            // gives -1 and Substring throws.
            string sqlStr = ReadServerData.GetSql(dataType);
            if (sqlStr.Length > 0)
            {
                sqlStr = sqlStr.Substring(0, sqlStr.IndexOf(" where"));
                sqlStr += " where ID=" + id;
                // Rows map to NumberNameEntity by column name; the first row's Name is returned,
                // or empty text when no row matches.
                List<NumberNameEntity> datas = objContext.ExecuteStoreQuery<NumberNameEntity>(sqlStr).ToList();
                if (datas.Count() > 0)
                    return datas.First().Name;
            }
            return string.Empty;
        }

        public static bool IsNeedSaveOfficeData(Entities objContext, int formId)
        {
            // True when at least one office binding row exists for the form.
            return objContext.FD_OfficeBinding.Count(o => o.FormID == formId) > 0;
        }
    }
}
