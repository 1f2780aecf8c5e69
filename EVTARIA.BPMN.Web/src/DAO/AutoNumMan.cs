/*
 * Issues per-entity numbers made of an expanded prefix, a zero-padded counter and an expanded
 * suffix. Counters come from memory in blocks of 200: the stored CurrentNo marks the top of the
 * reserved block and RealNo counts inside it, so the table is written only when a block runs out
 * or the count restarts. GetNumber loads and caches an entity's Sys_AutoNo row on first use and
 * reserves blocks. GetCurrentNo then may restart at 1 according to ChangeRule, and formats the
 * number. Reset and RemoveCache drop cached state so that rows are read again.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;

using EVTARIA.BPMN.Define.Constant;

namespace EVTARIA.BPMN.Web.DAO
{
    /// <summary>
    /// 自动编码管理
    /// </summary>
    public static class AutoNumMan
    {
        /// <summary>
        /// Shared by every call and used as the lock for all database work here; GetNumber creates
        /// it when null and Reset sets it back to null.
        /// </summary>
        private static Entities _objContext;

        /// <summary>
        /// 重置
        /// </summary>
        internal static void Reset()
        {
            // The cached rows and remembered last numbers are dropped together, so the next
            // GetNumber for any entity reloads its row from the database.
            lock (_autoNos)
            {
                _autoNos.Clear();
                _lastNums.Clear();
            }
            _objContext = null;
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="entityId">实体ID</param>
        internal static void RemoveCache(int entityId)
        {
            lock (_autoNos)
            {
                // Removing the row and its last number makes the next GetNumber for this entity
                // load the row again and reserve a fresh block; nothing happens if the entity was
                // not cached.
                Sys_AutoNo an = _autoNos.FirstOrDefault(a => a.EntityID == entityId);
                if (an != null)
                {
                    _autoNos.Remove(an);
                }
                _lastNums.Remove(entityId);
            }
        }

        /// <summary>
        /// 根据实体ID获取编号
        /// </summary>
        /// <param name="entityId">实体ID</param>
        public static string GetNumber(int entityId, string buziTableName)
        {
            #region 检查输入

            if (_objContext == null)
            {
                _objContext = new Entities();
            }

            #endregion

            #region 初始化返回值

            // Stays empty when the entity has no Sys_AutoNo row.
            string returnValue = string.Empty;

            #endregion

            #region 查到对应返回值

            Sys_AutoNo an;
            lock (_autoNos)
            {
                an = _autoNos.FirstOrDefault(a => a.EntityID == entityId);
            }
            if (an != null)//内存中存在
            {
                lock (an)
                {
                    // The block is used up when RealNo reaches CurrentNo; e.g. RealNo 600 and
                    // CurrentNo 600 keep RealNo at 600 and raise CurrentNo to 800.
                    if (an.RealNo >= an.CurrentNo)
                    {
                        UpdateCurrentNo(an);
                    }
                }
            }
            else
            {
                // First use of an entity: load its row, reserve a block and cache it. The cache is
                // checked again under the lock, so a concurrent first call reuses the loaded row.
                lock (_autoNos)
                {
                    an = _autoNos.FirstOrDefault(a => a.EntityID == entityId);
                    if (an == null)
                    {
                        //从数据库中获取
                        lock (_objContext)
                        {
                            an = _objContext.ExecuteStoreQuery<Sys_AutoNo>("select * from Sys_AutoNo where EntityID=@eid", new SqlParameter("@eid", entityId)).FirstOrDefault();
                        }
                        if (an != null)
                        {
                            UpdateCurrentNo(an);
                            _autoNos.Add(an);
                        }
                    }
                }
            }
            if (an != null)
            {
                // The check is repeated under the context lock because another caller may have
                // used up the block since the first check; formatting and advancing RealNo happen
                // under this same lock, so callers take counter values one at a time.
                lock (_objContext)
                {
                    if (an.RealNo >= an.CurrentNo)
                    {
                        UpdateCurrentNo(an);
                    }
                    returnValue = GetCurrentNo(an, buziTableName);
                }
            }

            #endregion

            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        private static void UpdateCurrentNo(Sys_AutoNo an)
        {
            // The new block starts where the stored one ended, so numbers still unused when the
            // cache was dropped are skipped rather than issued twice. Example: a stored CurrentNo
            // of 400 gives RealNo 400 and stores 600, so 400 to 599 come from memory.
            lock (_objContext)
            {
                //数据库记录+200(如果后续编辑当前号，可能会导致当前号出现在当前值之后)
                an.RealNo = an.CurrentNo;
                an.CurrentNo += 200;
                _objContext.ExecuteStoreCommand("update Sys_AutoNo set CurrentNo=@cn where ID=@id",
                    new SqlParameter("@cn", an.CurrentNo),
                    new SqlParameter("@id", an.ID));
            }
        }

        /// <summary>
        /// 获取当前编号
        /// </summary>
        private static string GetCurrentNo(Sys_AutoNo an, string buziTableName)
        {
            // Placeholders are expanded on every call, so date and user values reflect the moment
            // of the call and the current user.
            string realPrefix = CalculateFix(an.Prefix);
            string realSurfix = CalculateFix(an.Surfix);
            // ChangeRule picks when the count restarts at 1: rule 1 when the last number lacks the
            // current prefix, 2 when it lacks the current suffix, 3 when either is missing, 4 only
            // when both are; any other value never restarts. Example: with prefix "<YYYY>-" and
            // rule 1, the first number of a new year no longer matches the last one's year, so
            // counting starts again.
            if (an.ChangeRule > 0)
            {
                string lastNum;
                // The last number comes from memory when one was issued since loading, otherwise
                // from the newest row of the business table.
                if (!_lastNums.TryGetValue(an.EntityID, out lastNum))
                {
                    lastNum = GetLastNum(buziTableName);
                }
                // With no number issued yet, an empty or unnamed table never triggers a restart.
                if (lastNum != null)
                {
                    switch (an.ChangeRule)
                    {
                        case 1:
                            // An empty prefix matches any number, so rule 1 then never restarts.
                            if (!lastNum.StartsWith(realPrefix))
                            {
                                ResetNum(an);
                            }
                            break;
                        case 2:
                            if (!lastNum.EndsWith(realSurfix))
                            {
                                ResetNum(an);
                            }
                            break;
                        case 3:
                            if (!lastNum.StartsWith(realPrefix) || !lastNum.EndsWith(realSurfix))
                            {
                                ResetNum(an);
                            }
                            break;
                        case 4:
                            if (!lastNum.StartsWith(realPrefix) && !lastNum.EndsWith(realSurfix))
                            {
                                ResetNum(an);
                            }
                            break;
                    }
                }
            }
            // Zero-padding to NoLength: RealNo 7 with NoLength 4 gives "0007"; a longer number is
            // kept whole.
            string realNo = an.RealNo.ToString();
            while (realNo.Length < an.NoLength)
            {
                realNo = "0" + realNo;
            }
            an.RealNo = an.RealNo + 1;
            string number = string.Format("{0}{1}{2}", realPrefix, realNo, realSurfix);
            _lastNums[an.EntityID] = number;
            return number;
        }

        /// <summary>
        /// 重置编号
        /// </summary>
        private static void ResetNum(Sys_AutoNo an)
        {
            lock (_objContext)
            {
                // After a restart the count begins at 1 with a block up to 200 stored; the calling
                // GetCurrentNo then issues 1.
                an.RealNo = 1;
                an.CurrentNo = 200;
                _objContext.ExecuteStoreCommand("update Sys_AutoNo set CurrentNo=@cn where ID=@id",
                    new SqlParameter("@cn", an.CurrentNo),
                    new SqlParameter("@id", an.ID));
            }
        }

        private static string GetLastNum(string buziTableName)
        {
            string lastNum = null;
            // The table name is written into the SQL text, so only names made of word characters,
            // dots and square brackets are queried; anything else, or null, returns null.
            if (buziTableName == null || !Regex.IsMatch(buziTableName, @"^[\w\.\[\]]+$"))
            {
                return lastNum;
            }
            // Reads the AutoNum column of the row with the highest ID; an empty table gives null.
            List<string> result = _objContext.ExecuteStoreQuery<string>(string.Format("select top 1 {0} from {1} order by ID desc", StringConstant.AUTO_NUM_FIELD_NAME, buziTableName)).ToList();
            if (result.Count > 0)
            {
                lastNum = result.First();
            }
            return lastNum;
        }

        /// <summary>
        /// 更新实体名称
        /// </summary>
        internal static void UpdateEntityName(IEnumerable<Sys_AutoNo> ans, Entities objContext)
        {
            // One query per item; an item whose entity ID has no MD_Entity row keeps its
            // EntityName.
            foreach (Sys_AutoNo an in ans)
            {
                DbParameter param = new SqlParameter("@ID", an.EntityID);
                List<string> names = objContext.ExecuteStoreQuery<string>("select Name from MD_Entity where ID=@ID", param).ToList();
                if (names.Count > 0)
                {
                    an.EntityName = names.First();
                }
            }
        }
        /// <summary>
        /// 更新实体名称
        /// </summary>
        internal static void UpdateEntityName(IEnumerable<Sys_AutoImportData> ans, Entities objContext)
        {
            foreach (Sys_AutoImportData an in ans)
            {
                DbParameter param = new SqlParameter("@ID", an.EntityID);
                List<string> names = objContext.ExecuteStoreQuery<string>("select Name from MD_Entity where ID=@ID", param).ToList();
                if (names.Count > 0)
                {
                    an.EntityName = names.First();
                }
            }
        }

        /// <summary>
        /// 计算前缀/后缀
        /// </summary>
        private static string CalculateFix(string fix)
        {
            if (string.IsNullOrWhiteSpace(fix))
            {
                return string.Empty;
            }
            // Tokens are text in angle brackets, and unknown tokens stay as written. Replace swaps
            // every copy of a token, so a repeated token is done on its first match.
            Regex regex = new Regex(@"<[^<>]+>");
            string realFix = fix;
            Sys_User user = SessionHelper.CurrentUser;
            MatchCollection mc = regex.Matches(fix);
            for (int i = 0; i < mc.Count; i++)
            {
                switch (mc[i].Value)
                {
                    case "<DATE>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("yyyyMMdd"));
                        break;
                    case "<TIME>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("HHmmss"));
                        break;
                    case "<DT>":
                        // Gives 14 digits, the date as for <DATE> followed by the time as for
                        // <TIME>.
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("yyyyMMddHHmmss"));
                        break;
                    case "<YYYY>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("yyyy"));
                        break;
                    case "<YY>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("yy"));
                        break;
                    case "<MM>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("MM"));
                        break;
                    case "<M>":
                        // The "%M" and "%d" custom formats give the month and day number without
                        // leading zeros.
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("%M").Trim());
                        break;
                    case "<DD>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("dd"));
                        break;
                    case "<D>":
                        realFix = realFix.Replace(mc[i].Value, DateTime.Now.ToString("%d").Trim());
                        break;
                    case "<ORGNO>":
                        // A user with no organization gets an empty string in place of the token.
                        HR_Organization org = UserMan.GetOrganizationByUserID(_objContext, user.ID);
                        realFix = realFix.Replace(mc[i].Value, org == null ? string.Empty : org.Number);
                        break;
                    case "<ORGNAME>":
                        HR_Organization org1 = UserMan.GetOrganizationByUserID(_objContext, user.ID);
                        realFix = realFix.Replace(mc[i].Value, org1 == null ? string.Empty : org1.Name);
                        break;
                    case "<UNO>":
                        realFix = realFix.Replace(mc[i].Value, user.Number);
                        break;
                    case "<UNAME>":
                        realFix = realFix.Replace(mc[i].Value, user.Name);
                        break;
                }
            }
            return realFix;
        }


        /// <summary>
        /// One cached row per entity; the list also serves as the lock for both caches in Reset,
        /// RemoveCache and the lookups in GetNumber.
        /// </summary>
        private static List<Sys_AutoNo> _autoNos = new List<Sys_AutoNo>();

        /// <summary>
        /// Last number handed out per entity, read and written under the context lock.
        /// </summary>
        private static Dictionary<int, string> _lastNums = new Dictionary<int, string>();
    }
}
