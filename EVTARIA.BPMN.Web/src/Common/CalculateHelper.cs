/*
 * Evaluates JScript expressions for a workflow after replacing each ##Entity.Field## placeholder
 * with a value read from the database. GetCalculatedValue finds the placeholders and resolves each
 * one through GetFormValue. GetFormValue walks the dotted path through the MD_Entity and
 * MD_EntityColumns metadata and builds a chain of entity/column pairs. The private Calculate
 * overload turns that chain into a joined SQL select keyed by the business record ID and reads one
 * typed value. The substituted text can then go to IsTrue or Calculate, while CheckExpression
 * checks only syntax and QueryReferenceData reuses the same lookup for a reference column.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using EVTARIA.BPMN.Web.EntityDataModel;
using log4net;
using System.Collections;

namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 表达式计算方法类
    /// </summary>
    public class CalculateHelper
    {
        /// <summary>
        /// Only QueryReferenceData writes to this logger; the other methods let exceptions
        /// propagate or turn them into return values.
        /// </summary>
        static ILog _log = LogManager.GetLogger(typeof(CalculateHelper));
        /// <summary>
        /// 表达式的值是否是True
        /// </summary>
        internal static bool IsTrue(string expression)
        {
            // Any exception, including a syntax error or a null result whose ToString throws,
            // gives false; only a result printing as "True" counts, so a numeric result of 1 gives
            // "1" and is false.
            try
            {
                return Calculate(expression).ToString() == "True";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 计算一个表达式的值
        /// </summary>
        internal static object Calculate(string expression)
        {
            // A new engine is created on every call, so separate evaluations share no engine
            // state.
            return Microsoft.JScript.Eval.JScriptEvaluate(expression, Microsoft.JScript.Vsa.VsaEngine.CreateEngine());
        }

        /// <summary>
        /// 验证表达式格式
        /// </summary>
        /// <param name="expression">表达式</param>
        internal static string CheckExpression(string expression)
        {
            // The pattern matches a run of non-# characters between ## pairs, so "##Order.Amount##
            // > 100" becomes "0 > 100", which is enough for the parser to check the syntax without
            // reading any data.
            Regex r = new Regex("##[^#]*##", RegexOptions.Multiline);
            MatchCollection mc = r.Matches(expression);
            foreach (Match m in mc)
            {
                expression = expression.Replace(m.Value, "0");
            }

            // Only JScriptException is caught here; any other exception reaches the caller, and an
            // empty return means the expression parsed and ran.
            try
            {
                Calculate(expression);
                return string.Empty;
            }
            catch (Microsoft.JScript.JScriptException ex)
            {
                return string.Format("{0} at line {1} char {2}", ex.Message, ex.Line, ex.Column);
            }
        }

        #region 计算算式的值

        /// <summary>
        /// needEval decides whether text fields are wrapped as quoted script literals;
        /// QueryReferenceData passes false to get the raw text back, and dates are inserted
        /// unquoted in both modes.
        /// </summary>
        internal static string GetCalculatedValue(EntityDesignEntities objContext, string expression, FM_FlowInstance fi, bool needEval)
        {
            Regex r = new Regex("##[^#]*##", RegexOptions.Multiline);
            MatchCollection mc = r.Matches(expression);

            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    // A match holds no '#' between its delimiters, so removing every '#' only
                    // strips the surrounding pairs.
                    string field = m.Value.Replace("#", string.Empty);

                    string valueToReplace;
                    // The custom-action token is always quoted, whatever needEval says.
                    if (field == "@@Custom Action@@")
                    {
                        valueToReplace = ToScriptString(fi.CustomAction);
                    }
                    else
                    {
                        int dataType;
                        object obj = GetFormValue(objContext, fi.ObjContext, field, fi, out dataType);
                        bool isnull = (obj == null);
                        switch (dataType)
                        {
                            case (int)QFEntityDataType.Char:
                            case (int)QFEntityDataType.MultiLineChar:
                                // With needEval set, a value O'Neil becomes 'O\'Neil'; a null
                                // value becomes '' when quoted and an empty string when not.
                                valueToReplace = needEval ? ToScriptString(isnull ? string.Empty : obj.ToString()) : (isnull ? string.Empty : obj.ToString());
                                break;
                            case (int)QFEntityDataType.Date:
                                valueToReplace = (isnull ? string.Empty : ((DateTime)obj).ToString("yyyy-MM-dd"));
                                break;
                            case (int)QFEntityDataType.Time:
                                valueToReplace = (isnull ? string.Empty : ((DateTime)obj).ToString("HH:mm"));
                                break;
                            case (int)QFEntityDataType.DateTime:
                                valueToReplace = (isnull ? string.Empty : ((DateTime)obj).ToString("yyyy-MM-dd HH:mm"));
                                break;
                            case (int)QFEntityDataType.Boolean:
                                // Booleans become 1 or 0 so they can be compared numerically, and
                                // null counts as 0.
                                valueToReplace = isnull ? "0" : ((bool)obj == true ? "1" : "0");
                                break;
                            default:
                                // When GetFormValue cannot resolve the path, it returns
                                // string.Empty with dataType 0, so this branch inserts empty text,
                                // not "0".
                                valueToReplace =isnull?"0":obj.ToString(); 
                                break;
                        }
                    }

                    // Replace substitutes every occurrence of this placeholder at once; a later
                    // match with the same text queries again but finds nothing left to replace.
                    expression = expression.Replace(m.Value, valueToReplace);
                }
            }

            return expression;
        }

        /// <summary>
        /// 将文本写成单引号括起的脚本字符串常量
        /// </summary>
        private static string ToScriptString(string value)
        {
            // A null input yields the empty literal ''.
            value = value ?? string.Empty;
            StringBuilder sb = new StringBuilder(value.Length + 2);
            sb.Append('\'');
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    default:
                        if (c < ' ' || c == '\u2028' || c == '\u2029')
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('\'');
            return sb.ToString();
        }

        /// <summary>
        /// 如果表达式中查找某条记录的字段的，可以使用Entity.FieldName来引用.需要转换为##repair.ID## 型的表达式
        /// </summary>
        private static string EnhanceExpression(FM_FlowInstance fi, string expression, out int bizId)
        {
            // The current business record is used unless a linked parent or sub-flow activity is
            // found below.
            bizId = fi.CurBizID;
            string[] words = expression.Split('.');

            // Only paths of three or more parts, such as Flow.Repair.ID, are rewritten; the
            // DataType of the second word's column on the flow entity is used as the ID of the
            // referenced entity.
            if (words.Length > 2)
            {
                int refEntityId = fi.ObjContext.ExecuteStoreQuery<int?>("select DataType from MD_EntityColumns where Name=@name and EntityID=@id", 
                    new SqlParameter("@name", words[1]), new SqlParameter("@id", fi.EntityID)).FirstOrDefault() ?? 0;
                if (refEntityId > 0)
                {
                    FM_ActivityInstance parentInstance = null;
                    // With a parent flow, the method searches that flow's activities for the
                    // entity; otherwise it searches for the activity whose sub-flow is this
                    // instance.
                    if (fi.ParentInstanceID > 0)
                    {
                        parentInstance = fi.ObjContext.FM_ActivityInstance.FirstOrDefault(a => a.FlowInstanceID == fi.ParentInstanceID.Value && a.EntityID == refEntityId);
                    }
                    else
                    {
                        parentInstance = fi.ObjContext.FM_ActivityInstance.FirstOrDefault(a => a.SubFlowInstanceID == fi.ID && a.EntityID == refEntityId);
                    }
                    if (parentInstance != null)
                    {
                        bizId = parentInstance.BizID;
                        // The first two words are replaced by the referenced entity's name, so
                        // Flow.Repair.ID becomes Repair.ID when that entity is named Repair, and
                        // its BizID becomes the record to read.
                        return expression.Replace(string.Format("{0}.{1}", words[0], words[1]), fi.ObjContext.ExecuteStoreQuery<string>("select name from MD_Entity where ID=@id", new SqlParameter("@id", refEntityId)).First());
                    }
                }
            }
            return expression;
        }
        /// <summary>
        /// 获取一个字段的值
        /// </summary>
        /// <param name="objContext">用于查询数据库元数据</param>
        /// <param name="objContext2">用于查询业务对象</param>
        /// <param name="expression">传进来的形式为 主表名.字段名或主表名.从表名.从表字段.......</param>
        internal static object GetFormValue(EntityDesignEntities objContext, Entities objContext2, string expression, FM_FlowInstance fi, out int dataType)
        {
            // dataType stays 0 on every early exit, which sends callers to their default
            // formatting branch.
            dataType = 0;
            string[] words = expression.Split('.');
            if (words.Length > 1)
            {
                int bizId = fi.CurBizID;
                string entityName = words[0].Trim();
                IQueryable<MD_Entity> entity;

                // The initiator token reads fields from the employee entity, using the current
                // employee ID in place of the business record.
                if (entityName == "@@Process Initiator@@")
                {
                    entity = objContext.MD_Entity.Where(e => e.ID == (int)QFEntity.EMPLOYEE);
                    bizId = fi.CurrentEmpID;
                }
                else
                {
                    // A linked record is looked up only when the flow has no current business
                    // record.
                    if (bizId == 0)
                    {
                        words = EnhanceExpression(fi, expression, out bizId).Split('.');
                        entityName = words[0].Trim();
                    }
                    entity = objContext.MD_Entity.Where(e => e.Name == entityName);
                }

                if (entity.Count() > 0)
                {
                    ArrayList entities = new ArrayList();
                    entities.Add(new EntityColumnPaire { Entity = entity.First() });

                    int i;
                    // The middle words are reference columns to follow, and the loop leaves i on
                    // the last word; for Order.Customer.Name, Order is the start, Customer is one
                    // hop and Name is the final column.
                    for (i = 1; i < words.Length - 1; i++)
                    {
                        EntityColumnPaire e = GetEntityColumnPaire(objContext, words[i], ((EntityColumnPaire)entities[entities.Count - 1]).Entity);
                        if (e == null)
                        {
                            // An unresolved hop returns an empty string rather than null.
                            return string.Empty;
                        }
                        entities.Add(e);
                    }
                    MD_EntityColumns column = GetEntityColumn(objContext, words[i], ((EntityColumnPaire)entities[entities.Count - 1]).Entity);
                    if (column == null)
                    {
                        return string.Empty;
                    }
                    dataType = column.DataType;
                    // The business context is preferred, then the instance's context, and the
                    // metadata context only as a last resort.
                    ObjectContext oc = (objContext2 != null ? (ObjectContext)objContext2 : (fi.ObjContext != null ? (ObjectContext)fi.ObjContext : (ObjectContext)objContext));
                    return Calculate(oc, entities, column, bizId, dataType);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 取得与entity相关的Entity和Column的对应关系
        /// </summary>
        private static EntityColumnPaire GetEntityColumnPaire(EntityDesignEntities objContext, string name, MD_Entity parent)
        {
            // For a reference column, DataType also holds the target entity ID; if no entity has
            // that ID, the method returns null.
            IQueryable<MD_EntityColumns> column = objContext.MD_EntityColumns.Where(c => c.EntityID == parent.ID && c.Name == name.Trim());
            if (column.Count() > 0)
            {
                int dataType = column.First().DataType;
                IQueryable<MD_Entity> entity = objContext.MD_Entity.Where(e => e.ID == dataType);
                if (entity.Count() > 0)
                {
                    return new EntityColumnPaire() { Entity = entity.First(), Column = column.First() };
                }
            }
            return null;
        }

        /// <summary>
        /// 找到字段类型
        /// </summary>
        private static MD_EntityColumns GetEntityColumn(EntityDesignEntities objContext, string name, MD_Entity parent)
        {
            IQueryable<MD_EntityColumns> column = objContext.MD_EntityColumns.Where(c => c.EntityID == parent.ID && c.Name == name.Trim());
            if (column.Count() > 0)
            {
                return column.First();
            }
            return null;
        }

        /// <summary>
        /// Pairs an entity with the column on the previous entity that led to it; the first entry
        /// in a chain has no Column.
        /// </summary>
        class EntityColumnPaire
        {
            public MD_Entity Entity
            {
                get;
                set;
            }

            public MD_EntityColumns Column
            {
                get;
                set;
            }
        }

        /// <summary>
        /// 通过SQL语句查询值
        /// </summary>
        private static object Calculate(System.Data.Objects.ObjectContext objContext, ArrayList entities, MD_EntityColumns column, int bizId, int dataType)
        {
            #region 生成SQL语句
            // A zero bizId returns null, which GetCalculatedValue formats as an empty string or
            // "0".
            if (entities.Count == 0 || bizId == 0)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select {0}.[{1}] from {0} ",
                ((EntityColumnPaire)entities[entities.Count - 1]).Entity.TableName, column.FieldName);
            // The joins walk backwards from the last entity to the first: for [Order, Customer via
            // CustomerID], the query is "select Customer.[Name] from Customer inner join Order on
            // Customer.ID = Order.[CustomerID] where Order.ID=5".
            for (int i = entities.Count - 1; i >= 1; i--)
            {
                EntityColumnPaire current = (EntityColumnPaire)entities[i];
                EntityColumnPaire previous = (EntityColumnPaire)entities[i - 1];
                sb.AppendFormat(" inner join {0} on {1}.ID = {0}.[{2}] ",
                    previous.Entity.TableName, current.Entity.TableName, current.Column.FieldName);
            }
            // bizId is an int formatted straight into the SQL, keyed on the first entity in the
            // chain.
            sb.AppendFormat(" where {0}.ID={1}", ((EntityColumnPaire)entities[0]).Entity.TableName, bizId);
            #endregion

            switch (dataType)
            {
                case (int)QFEntityDataType.Decimal:
                    return objContext.ExecuteStoreQuery<decimal?>(sb.ToString()).FirstOrDefault();
                case (int)QFEntityDataType.Date:
                case (int)QFEntityDataType.Time:
                case (int)QFEntityDataType.DateTime:
                    return objContext.ExecuteStoreQuery<DateTime?>(sb.ToString()).FirstOrDefault();
                case (int)QFEntityDataType.Boolean:
                    return objContext.ExecuteStoreQuery<bool?>(sb.ToString()).FirstOrDefault();
                default:
                    // A dataType of 0 or above 10 is read as a nullable int; the remaining values
                    // up to 10 that are not listed above are read as strings.
                    if (dataType == 0 || dataType > 10)
                    {
                        return objContext.ExecuteStoreQuery<int?>(sb.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        return objContext.ExecuteStoreQuery<string>(sb.ToString()).FirstOrDefault();
                    }
            }
        }
        #endregion

        /// <summary>
        /// 通过表名，字段名，以及业务主键得到对应的字段值
        /// </summary>
        internal static string QueryReferenceData(string expression, int bizId)
        {
            string retValue;
            try
            {
                // Each call opens its own metadata context.
                EntityDesignEntities objContext = new EntityDesignEntities();
                string[] words = expression.Split('.');
                string en = words[0];
                string fn = words[1];
                // The first word names the entity and the second a column on it, whose DataType
                // gives the referenced entity; First throws if nothing matches, which ends in an
                // empty result.
                int entityId = objContext.MD_EntityColumns.First(c => c.MD_Entity.Name == en && c.Name == fn).DataType;

                en = objContext.MD_Entity.First(e => e.ID == entityId).Name;
                for (int i = 2; i < words.Length; i++)
                {
                    en = en + '.' + words[i];
                }

                // Order.Customer.Name becomes ##Customer.Name## and is resolved for bizId, with
                // the raw value returned because needEval is false.
                retValue = GetCalculatedValue(objContext, string.Format("{0}{1}{0}", "##", en), new FM_FlowInstance() { CurBizID = bizId }, false);
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into an empty string.
                _log.Error(ex.Message, ex);
                retValue = string.Empty;
            }
            return retValue;
        }
    }
}
