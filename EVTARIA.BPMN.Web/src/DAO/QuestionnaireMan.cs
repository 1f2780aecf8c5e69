/*
 * Sends a questionnaire to people and counts its answers. SendQuestionnaire gathers distinct user
 * IDs from the chosen organizations, walking their sub-organizations recursively, and adds the
 * listed users. It then adds a not-submitted participant row for each user, sets the
 * questionnaire's head count and time window, optionally emails everyone, and saves once at the
 * end. StatisticResult groups one question's stored answers into counts with SQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.AppGlobalResources;

using EVTARIA.BPMN.Define.Constant;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class QuestionnaireMan
    {
        /// <summary>
        /// 问卷发起
        /// </summary>
        internal static int SendQuestionnaire(Entities objContext, int qid, IEnumerable<int> orgs, IEnumerable<int> users, DateTime endTime, bool sendEmail)
        {
            // Keyed by user ID, so a user reached through several organizations, or also listed
            // directly, is added once.
            Hashtable htUserIds = new Hashtable();
            foreach (int orgId in orgs)
            {
                CommonHelper.AddRange(UserMan.GetUsersByOrganizationID(objContext, orgId), htUserIds);
                GetSubOrgUsers(objContext, htUserIds, orgId);
            }
            foreach (int userId in users)
            {
                if (!htUserIds.ContainsKey(userId))
                {
                    htUserIds.Add(userId, UserMan.GetUserByUserID(objContext, userId)[userId]);
                }
            }
            // With no recipients nothing is added or saved and ERR_CODE is returned.
            if (htUserIds.Count == 0)
            {
                return DigitalConstant.ERR_CODE;
            }
            foreach (DictionaryEntry de in htUserIds)
            {
                objContext.OT_QuestionnairePeoples.AddObject(new OT_QuestionnairePeoples { QID = qid, UserID = (int)de.Key, IsSubmited = false });
            }

            OT_Questionnaire ques = objContext.OT_Questionnaire.First(o => o.ID == qid);
            ques.HeadCount = htUserIds.Count;
            ques.StartTime = DateTime.Now;
            ques.EndTime = endTime;

            if (sendEmail)
            {
                EmailUtil.Send(htUserIds, 2, string.Format(MainResource.QuestionnaireMan_1, SessionHelper.CurrentUser.Name, ques.Title), MainResource.QuestionnaireMan_2);
            }

            objContext.SaveChanges();
            return 0;
        }

        /// <summary>
        /// Walks depth first through the children found by ParentID, adding each one's users.
        /// </summary>
        private static void GetSubOrgUsers(Entities objContext, Hashtable ids, int orgId)
        {
            IQueryable<HR_Organization> orgs = objContext.HR_Organization.Where(o => o.ParentID == orgId);
            foreach (HR_Organization org in orgs)
            {
                CommonHelper.AddRange(UserMan.GetUsersByOrganizationID(objContext, org.ID), ids);
                GetSubOrgUsers(objContext, ids, org.ID);
            }
        }

        /// <summary>
        /// 统计结果
        /// </summary>
        internal static List<StatisticsEntity> StatisticResult(Entities objContext, int questionId, int serialNo)
        {
            DbParameter param = new SqlParameter("@QID", questionId);
            // Each row's ID is max(ID) of its group plus 100 per serialNo; e.g. serialNo 2 and max
            // ID 57 give 257.
            int serialPlus = 100 * serialNo;
            // Answers starting with the "other" marker are grouped together under 其他; the marker
            // is then removed from the name of any group that still contains it.
            string sql = @"select {0}+max(ID) as ID, count(ID) as HeadCount, replace( Result,'ques_opton_oter','') as Name 
                            from(
                            select ID, case charindex('ques_opton_oter', Result) when 1 then '其他' else result end as result from OT_QuestionnaireResult
                            where QuestionID = @QID) a 
                            group by result";
            return objContext.ExecuteStoreQuery<StatisticsEntity>(string.Format(sql, serialPlus), param).ToList();
        }
    }
}
