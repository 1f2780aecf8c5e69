/*
 * Builds headcount statistics for an organization from the employee tables: its owner positions,
 * and breakdowns by gender, education and age. Each query passes orgId as the {0} store-query
 * parameter. With includeSub the filter goes through dbo.IsBelongToOrg, so employees of
 * sub-organizations are counted too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;
using EVTARIA.Common;
using System.Data.Objects;
using EVTARIA.BPMN.Web.AppGlobalResources;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class OrgStatictisMan
    {
        /// <summary>
        /// Lists the holders of owner positions (OrgOwner=1) in organization orgId, one row per
        /// employee, with the person shown as number, dash, name.
        /// </summary>
        internal static List<OrgStatisticsEntity> QueryOrgDetails(Entities objContext, int orgId)
        {
            return objContext.ExecuteStoreQuery<EVTARIA.BPMN.Web.EntityDataModel.OrgStatisticsEntity>(
                @"select o.ID, e.Number + ' - ' + e.Name as Person, p.Name as Position from HR_Employee e 
inner join HR_Position p on e.Position=p.ID
inner join HR_Organization o on p.OrganizationID=o.ID and p.OrgOwner=1
where o.ID={0}", orgId).ToList();
        }

        internal static List<StatisticsEntity> QueryOrgGenders(Entities objContext, int orgId, bool includeSub)
        {
            // IDs are offset by a base so the same gender yields different IDs per mode, e.g.
            // gender 2 gives 30002 for the organization alone and 40002 with sub-organizations;
            // employees without a gender group under 0 with a fixed fallback name.
            var cmdText = !includeSub ? @"select 30000 + ISNULL(e.Gender, 0) as ID, count(e.ID) as HeadCount, ISNULL(MAX(g.Name),'其他') as Name from HR_Employee e 
left join AD_Gender g on e.Gender = g.ID
where e.Organization={0}
group by e.Gender" : @"select 40000 + ISNULL(e.Gender, 0) as ID, count(e.ID) as HeadCount, ISNULL(MAX(g.Name),'其他') as Name from HR_Employee e 
left join AD_Gender g on e.Gender = g.ID
where dbo.IsBelongToOrg(e.Organization,{0})=1
group by e.Gender";
            return objContext.ExecuteStoreQuery<EVTARIA.BPMN.Web.EntityDataModel.StatisticsEntity>(
                cmdText, orgId).ToList();
        }

        internal static List<StatisticsEntity> QueryOrgEdu(Entities objContext, int orgId, bool includeSub)
        {
            // Same shape as the gender query, but education IDs start from 10000 or 20000 rather
            // than 30000 or 40000.
            var cmdText = !includeSub ? @"select 10000 + ISNULL(e.Education, 0) as ID, count(e.ID) as HeadCount, ISNULL(MAX(g.Name),'其他') as Name from HR_Employee e 
left join AD_Education g on e.Education = g.ID
where e.Organization={0}
group by e.Education" : @"select 20000 + ISNULL(e.Education, 0) as ID, count(e.ID) as HeadCount, ISNULL(MAX(g.Name),'其他') as Name from HR_Employee e 
left join AD_Education g on e.Education = g.ID
where dbo.IsBelongToOrg(e.Organization,{0})=1
group by e.Education";
            return objContext.ExecuteStoreQuery<EVTARIA.BPMN.Web.EntityDataModel.StatisticsEntity>(
                cmdText, orgId).ToList();
        }

        internal static List<StatisticsEntity> QueryOrgAges(Entities objContext, int orgId, bool includeSub)
        {
            var cmdText = !includeSub ? @"select Birthday from HR_Employee
where Organization={0}" : @"select Birthday from HR_Employee
where dbo.IsBelongToOrg(Organization,{0})=1";
            // Birthdays are loaded and bucketed in memory; a null birthday counts as unknown.
            var birthdays = objContext.ExecuteStoreQuery<DateTime?>(
                cmdText, orgId).ToList();
            // The six age bands always appear in this order with IDs 1 to 6, even when empty,
            // because the loop indexes them by position.
            var stats = new List<StatisticsEntity>() { 
                new StatisticsEntity(){ ID = 1, Name = MainResource.OrgStatictisMan_1},
                new StatisticsEntity(){ ID = 2, Name = MainResource.OrgStatictisMan_2},
                new StatisticsEntity(){ ID = 3, Name = MainResource.OrgStatictisMan_3},
                new StatisticsEntity(){ ID = 4, Name = MainResource.OrgStatictisMan_4},
                new StatisticsEntity(){ ID = 5, Name = MainResource.OrgStatictisMan_5},
                new StatisticsEntity(){ ID = 6, Name = MainResource.OrgStatictisMan_6}
            };
            var ny = DateTime.Today;
            var thisYear = ny.Year;
            var unkown = 0;
            foreach (var birthday in birthdays)
            {
                if (birthday == null)
                {
                    unkown++;
                    continue;
                }
                // Age is the difference in calendar years only, ignoring month and day; e.g. born
                // in year Y−30 gives 30, which falls in band 3 (29 to 38). Bands: under 18, 18–28,
                // 29–38, 39–48, 49–60.
                var diff = thisYear - birthday.Value.Year;
                if (diff < 18)
                {
                    stats[0].HeadCount += 1;
                    continue;
                }
                else if (diff < 29)
                {
                    stats[1].HeadCount += 1;
                    continue;
                }
                else if (diff < 39)
                {
                    stats[2].HeadCount += 1;
                    continue;
                }
                else if (diff < 49)
                {
                    stats[3].HeadCount += 1;
                    continue;
                }
                else if (diff < 61)
                {
                    stats[4].HeadCount += 1;
                    continue;
                }
                // Ages of 61 and over fall through every test to band 6.
                stats[5].HeadCount += 1;
            }
            // The unknown band, ID 7, is added only when at least one birthday was null.
            if (unkown > 0)
                stats.Add(new StatisticsEntity { ID = 7, HeadCount = unkown, Name = MainResource.OrgStatictisMan_7 });
            return stats;
        }
    }
}
