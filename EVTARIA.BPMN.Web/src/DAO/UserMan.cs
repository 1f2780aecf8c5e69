/*
 * Reads users, permissions, delegations and organisation data from SQL Server through the Entity
 * Framework context's store-query methods, and caches some of the results in the session. Most
 * recipient lookups build SQL returning UserID, Email and Mobile and pass it to BuildUsers, which
 * turns the rows into a Hashtable of ActivityActor keyed by user ID. The public GetCustomActor
 * chains these lookups: it resolves ## tokens, then IsSubOrg and IsSubPos calls, evaluates the
 * text, and maps delimited names to position, role, organisation-owner or user lookups.
 * GetListFieldControl depends on the session-cached field controls that GetUserFieldControl loads
 * on first use.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;
using EVTARIA.BPMN.Web.OtherEntity;
using SessionHelper = EVTARIA.BPMN.Web.Common.SessionHelper;

#endregion

namespace EVTARIA.BPMN.Web.DAO
{
    public static class UserMan
    {
        internal static string GetUserOrgIDs(Entities objContext)        
        {
           // The first branch takes organisations granted through any of the current user's roles;
           // the second adds the organisation of the user's own employee record; union removes
           // duplicates between them.
           var ids = objContext.ExecuteStoreQuery<int>(
               @"select distinct ro.OrganizationID from Sys_RoleOrg ro
  inner join Sys_UserRole ur on ro.RoleID=ur.RoleID
  where ur.UserID=@id
  union
  select Organization from HR_Employee where [User]=@id",
                   new SqlParameter("@id", SessionHelper.CurrentUser.ID)).ToList();

            // The list is comma-terminated, so IDs 4 and 7 give "4,7,".
            StringBuilder orgids = new StringBuilder();  
            foreach (var id in ids)
            {
                orgids.Append(id);
                orgids.Append(",");
            }
            // The session gets "0" when no organisation is found, but the method still returns the
            // empty string in that case, so callers using the return value and callers reading the
            // session can see different text.
            SessionHelper.CurrentUserOrgs = orgids.Length == 0 ? "0" : orgids.ToString();
            return orgids.ToString();
        }
        /// <summary>
        /// Loads every field-control row attached to any role of the current user and stores the
        /// list in the session; distinct removes rows reached through more than one role.
        /// </summary>
        private static void GetUserFieldControl(Entities objContext)
        {
            SessionHelper.CurrentUserFieldControl = objContext.ExecuteStoreQuery<RM_FieldControl>(
                @"select distinct fc.* from rm_fieldcontrol fc
                                                                        inner join sys_userrole ur on fc.RoleID=ur.RoleID
                                                                        where ur.UserID=@userid",
                                                                       new SqlParameter("@userid", SessionHelper.CurrentUser.ID)).ToList();
        }
        /// <summary>
        /// Filters the session-cached field controls by list and form; the rows are loaded on first
        /// call and then reused for the rest of the session.
        /// </summary>
        internal static List<RM_FieldControl> GetListFieldControl(Entities objContext, int listId, int? formId = null)
        {
            // User IDs of 1 or less get null instead of a list, the same threshold
            // GetOrganizationByUserID uses.
            if (SessionHelper.CurrentUser.ID > 1)
            {
                if (SessionHelper.CurrentUserFieldControl == null)
                {
                    GetUserFieldControl(objContext);
                }
                // The filter is plain equality run in memory, so a null formId is not a wildcard
                // and matches only rows whose FormID compares equal to null.
                return SessionHelper.CurrentUserFieldControl.Where(f => f.ListID == listId && f.FormID == formId).ToList();
            }
            else
            {
                return null;
            }
        }        

        /// <summary>
        /// Collects every module/control pair the user may use, from four grant levels joined with
        /// union all: whole subsystem, module group (any group for which dbo.IsBelongToGroup
        /// returns 1 against a granted group), single module, and single function. At each level
        /// only roles that are not forbidden and whose InvalidateOn is unset or still in the future
        /// count. Because union all keeps duplicates, a pair granted at two levels appears twice,
        /// and ROW_NUMBER gives each row its own ID.
        /// </summary>
        internal static IEnumerable<FuncEntity> GetUserFuncs(Entities objContext, int userId)
        {
            return objContext.ExecuteStoreQuery<FuncEntity>(
@" 
select convert(int, ROW_NUMBER() over (order by ModuleID)) as ID,m.ClassName as ClassFullName,ControlID,ModuleID from
  (select mf.ModuleID,mf.ControlID from Sys_ModuleFunc mf
  inner join Sys_Module m on mf.ModuleID=m.ID
  inner join Sys_ModuleGroup mg on m.ModuleGroupID=mg.ID
  inner join Sys_SubSystem ss on dbo.GetSubSysID(mg.ID)=ss.ID
  where ss.ID in(
  select distinct rf.SubSysID from Sys_RoleFunc rf
  inner join Sys_UserRole ur on rf.RoleID=ur.RoleID
  inner join Sys_Role r on ur.RoleID = r.ID
  where r.Forbidden=0 and (r.InvalidateOn is null or r.InvalidateOn > getdate()) and ur.UserID=@uid and rf.SubSysID is not null)
  union all
  select mf.ModuleID,mf.ControlID from Sys_ModuleFunc mf
  inner join Sys_Module m on mf.ModuleID=m.ID
  inner join Sys_ModuleGroup mg on dbo.IsBelongToGroup(m.ModuleGroupID,mg.ID) = 1
  where mg.ID in(
  select distinct rf.ModuleGroupID from Sys_RoleFunc rf
  inner join Sys_UserRole ur on rf.RoleID=ur.RoleID
  inner join Sys_Role r on ur.RoleID = r.ID
  where r.Forbidden=0 and (r.InvalidateOn is null or r.InvalidateOn > getdate()) and ur.UserID=@uid and rf.ModuleGroupID is not null)
  union all
  select mf.ModuleID,mf.ControlID from Sys_ModuleFunc mf
  inner join Sys_Module m on mf.ModuleID=m.ID
  where m.ID in(
  select distinct rf.ModuleID from Sys_RoleFunc rf
  inner join Sys_UserRole ur on rf.RoleID=ur.RoleID
  inner join Sys_Role r on ur.RoleID = r.ID
  where r.Forbidden=0 and (r.InvalidateOn is null or r.InvalidateOn > getdate()) and ur.UserID=@uid and rf.ModuleID is not null)
  union all
  select mf.ModuleID,mf.ControlID from Sys_ModuleFunc mf
  inner join Sys_RoleFunc rf on mf.ID=rf.FuncID
  inner join Sys_UserRole ur on rf.RoleID=ur.RoleID
  inner join Sys_Role r on ur.RoleID = r.ID
  where r.Forbidden=0 and (r.InvalidateOn is null or r.InvalidateOn > getdate()) and ur.UserID=@uid and rf.FuncID is not null) a
  inner join Sys_Module m on a.ModuleID=m.ID", new SqlParameter("@uid", userId));
        }
        /// <summary>
        /// Lists delegations made to userId, which the query matches against the Delegater column,
        /// that are not forbidden and are open today. A null BeginDate or EndDate leaves that side
        /// unbounded. A FlowGroupID or FlowID of 0 is shown as "ALL" or "All" instead of a name,
        /// and the left joins keep rows whose group or flow has no matching record.
        /// </summary>
        internal static IEnumerable<MyDelegatedEntity> GetDelegated(Entities objContext, int userId)
        {
            return objContext.ExecuteStoreQuery<MyDelegatedEntity>(
@"select d.ID, u.Name as Delegator, case d.FlowGroupID when 0 then 'ALL' else g.Name end as FlowGroupName, case d.FlowID when 0 then 'All' else f.Name end as FlowName,d.BeginDate,d.EndDate  
from FM_Delegate d
inner join Sys_User u on d.Delegator=u.ID
left join MD_EntityGroup g on d.FlowGroupID=g.ID
left join FM_Flow f on d.FlowID=f.ID
where d.Forbidden=0 and d.Delegater=@uid and (d.BeginDate is null or d.BeginDate <= getdate()) and (d.EndDate is null or d.EndDate >= getdate()) ", new SqlParameter("@uid", userId));
        }
        /// <summary>
        /// Returns the empty string when oldPwd, run through SecurityHelper.EncryptString, does not
        /// produce the same bytes as oldPwdArr; in that case nothing is written.
        /// </summary>
        internal static string ChangePwd(Entities objContext, int userId, byte[] oldPwdArr, string oldPwd, string newPwd)
        {
            if (!SecurityHelper.CompareByteArray(oldPwdArr, SecurityHelper.EncryptString(oldPwd)))
            {
                return string.Empty;
            }
            var newPwdArr = SecurityHelper.EncryptString(newPwd);
            // The new bytes and the change time are written in one update, with explicit SQL types
            // for the varbinary, datetime and int parameters.
            objContext.ExecuteStoreCommand("update sys_user set password=@pwd, PwdChangeDate=@cdate where ID=@id",
                new SqlParameter() { SqlDbType = SqlDbType.VarBinary, ParameterName = "@pwd", Value = newPwdArr }, new SqlParameter() { SqlDbType = SqlDbType.DateTime, ParameterName = "@cdate", Value = DateTime.Now }, new SqlParameter() { SqlDbType = SqlDbType.Int, ParameterName = "@id", Value = userId });
            // On success the caller receives the new encrypted bytes decoded as UTF-16 text, not
            // the plain new password.
            return new UnicodeEncoding().GetString(newPwdArr);
        }
        /// <summary>
        /// Returns the user together with the e-mail and mobile of the linked HR_Employee; the
        /// inner join yields an empty table when no employee is linked.
        /// </summary>
        internal static Hashtable GetUserByUserID(Entities objContext, int id)
        {
            var sql = @"select sysuser.ID as UserID, emp.Email, emp.Mobile from Sys_User sysuser
                            inner join hr_employee emp on sysuser.id=emp.[User]
                            where sysuser.id = " + id;
            return BuildUsers(objContext, sql);
        }

        /// <summary>
        /// Finds the holders of the parent position of the given user's primary position. The first
        /// branch matches employees whose primary Position is that parent; the second matches users
        /// whose HR_EmpPos assignments include it. BuildUsers drops the duplicates that union all
        /// can produce.
        /// </summary>
        internal static Hashtable GetDirectorsByUserID(Entities objContext, int id)
        {
            var sql = string.Format(@"select sysuser2.ID as UserID, emp2.Email, emp2.Mobile from Sys_User sysuser2
                            inner join hr_employee emp2 on sysuser2.id=emp2.[User]
                            inner join hr_position pos on pos.parentid=emp2.Position
                            inner join hr_employee emp on pos.id = emp.Position
                            inner join sys_user sysuser on emp.[User]=sysuser.id 
                            where sysuser.id = {0}
                        union all
                        select sysuser2.ID as UserID, emp2.Email, emp2.Mobile from Sys_User sysuser2                            
                            inner join hr_emppos emppos on emppos.EmployeeID=sysuser2.EmpID
							inner join hr_employee emp2 on sysuser2.id=emp2.[User]
							inner join hr_position pos on pos.parentid=emppos.PositionID
                            inner join hr_employee emp on pos.id = emp.Position
                            inner join sys_user sysuser on emp.[User]=sysuser.id 
                            where sysuser.id ={0}", id);
            return BuildUsers(objContext, sql);
        }


        /// <summary>
        /// The first branch returns employees whose primary position's ParentID is the user's
        /// primary position. The second returns employees whose primary position's parent is one of
        /// the user's HR_EmpPos positions, leaving out the user.
        /// </summary>
        internal static Hashtable GetSubordinatesByUserID(Entities objContext, int id)
        {
            var sql = string.Format(@"select sysuser2.ID as UserID, emp2.Email, emp2.Mobile from Sys_User sysuser2
                            inner join hr_employee emp2 on sysuser2.id=emp2.[User]
                            inner join hr_position pos2 on pos2.ID=emp2.Position
                            inner join hr_employee emp on pos2.ParentID = emp.Position
                            inner join sys_user sysuser on emp.[User]=sysuser.id 
                            where sysuser.id = {0}
                            union all
                            select emp.[User] as UserID, emp.Email, emp.Mobile from HR_EmpPos ep                                                    
                            inner join HR_Position pos2 on pos2.ParentID=ep.PositionID
                            inner join HR_Employee emp on pos2.ID=emp.Position
                            inner join Sys_User u on ep.EmployeeID=u.EmpID
                            where u.ID={0}  and emp.[User] != {0}", id);
            return BuildUsers(objContext, sql);
        }

        /// <summary>
        /// Lists status-1 work reports from the same subordinate set as GetSubordinatesByUserID
        /// that start on beginDate. Number holds the week range, built from BeginDate and BeginDate
        /// plus 6 days, each in style 23 (yyyy-mm-dd). Name holds the employee number and name
        /// joined by " - ".
        /// </summary>
        internal static IQueryable<NumberNameEntity> GetSubordinateWeekReport(Entities objContext, int id, string emp, string beginDate)
        {
            var sql = string.Format(
              @"select wr.ID, Convert(char(10), wr.BeginDate, 23) + ' -- ' + Convert(char(10), DATEADD(day, 6, wr.BeginDate),23)  as Number, sub.Number + ' - ' + sub.Name as Name from OT_WorkReport wr
                            inner join (
                            select emp2.Number, emp2.[Name], emp2.[User]  from hr_employee emp2
                            inner join hr_position pos2 on pos2.ID=emp2.Position
                            inner join hr_employee emp on pos2.ParentID = emp.Position
                            inner join sys_user sysuser on emp.[User]=sysuser.id 
                            where sysuser.id = {0}
                            union all
                            select emp.Number, emp.Name, emp.[User] from HR_EmpPos ep                                                    
                            inner join HR_Position pos2 on pos2.ParentID=ep.PositionID
                            inner join HR_Employee emp on pos2.ID=emp.Position
                            inner join Sys_User u on ep.EmployeeID=u.EmpID
                            where u.ID={0}  and emp.[User] != {0}) sub
                            on wr.UserID = sub.[User]
                            where wr.Status = 1 and wr.BeginDate = cast(@beginDate as datetime){1}",
              id, string.IsNullOrEmpty(emp) ? string.Empty : " and (sub.Number like @emp or sub.Name like @emp)");
            // A null beginDate is sent as an empty string and is still cast to datetime by the
            // query.
            var parameters = new List<object> { new SqlParameter("@beginDate", beginDate ?? string.Empty) };
            // The emp filter clause is added to the SQL only when emp has text, so the @emp
            // parameter is created only in that case. It is wrapped in % signs, so "li" becomes
            // "%li%" and matches any number or name containing it.
            if (!string.IsNullOrEmpty(emp))
                parameters.Add(new SqlParameter("@emp", "%" + emp + "%"));
            return objContext.ExecuteStoreQuery<NumberNameEntity>(sql, parameters.ToArray()).AsQueryable();
        }

        /// <summary>
        /// Goes two levels up: for each director of the user it collects that director's own
        /// directors. It does not return the first-level directors. When a user is reached twice,
        /// the first entry is kept.
        /// </summary>
        internal static Hashtable GetUndirectorsByUserID(Entities objContext, int id)
        {
            var vr2Users = new Hashtable();
            var directors = GetDirectorsByUserID(objContext, id);
            foreach (DictionaryEntry child in directors)
            {
                var vr3Users = GetDirectorsByUserID(objContext, (int)child.Key);
                foreach (DictionaryEntry child1 in vr3Users)
                {
                    if (!vr2Users.ContainsKey(child1.Key))
                    {
                        vr2Users.Add(child1.Key, child1.Value);
                    }
                }
            }
            return vr2Users;
        }
        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, each followed by a comma;
        /// the SQL then appends a 0. For example, "3, x,5" gives "3,5,0", and null or empty input
        /// gives "0", so the IN list is never empty.
        /// </summary>
        internal static Hashtable GetUsersByRoleIDs(Entities objContext, string ids)
        {
            var safeIds = new StringBuilder();
            foreach (var part in (ids ?? string.Empty).Split(','))
            {
                int roleId;
                if (int.TryParse(part.Trim(), out roleId))
                {
                    safeIds.Append(roleId);
                    safeIds.Append(",");
                }
            }
            var sql = string.Format(@"select ur.UserID as UserID, emp.Email, emp.Mobile from Sys_UserRole ur left join HR_Employee emp on  ur.UserID=emp.[User] where ur.RoleID in ({0}0) ", safeIds);
            return BuildUsers(objContext, sql);
        }
        
        /// <summary>
        /// Matches the role name exactly. The left join keeps users who have no employee record,
        /// with null Email and Mobile.
        /// </summary>
        internal static Hashtable GetUsersByRoleName(Entities objContext, string name)
        {
            var sql = @"select ur.UserID as UserID, emp.Email, emp.Mobile 
from Sys_UserRole ur 
inner join Sys_Role sr on ur.RoleID=sr.ID
left join HR_Employee emp on  ur.UserID=emp.[User] 
where sr.Name = @name ";
            return BuildUsers(objContext, sql, new SqlParameter("@name", name ?? string.Empty));
        }

        /// <summary>
        /// Users are matched by exact Sys_User.Name; several users with the same name are all
        /// returned.
        /// </summary>
        internal static Hashtable GetUsersByUserName(Entities objContext, string name)
        {
            var sql = @"select u.ID as UserID, emp.Email, emp.Mobile 
from Sys_User u 
left join HR_Employee emp on  u.ID=emp.[User] 
where u.Name = @name ";
            return BuildUsers(objContext, sql, new SqlParameter("@name", name ?? string.Empty));
        }

       /// <summary>
       /// Takes users whose primary position is the given ID, plus users assigned to it through
       /// HR_EmpPos. The ID is formatted into both {0} placeholders.
       /// </summary>
       internal static Hashtable GetUsersByPositionID(Entities objContext, int id)
        {
           var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join hr_position pos on pos.id=emp.Position
                            where pos.id = {0}
                            union all
							select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join HR_EmpPos empos on emp.ID = empos.EmployeeID
                            where empos.PositionID = {0}";
            return BuildUsers(objContext, string.Format(sql, id));
        }

        internal static Hashtable GetUsersByPositionName(Entities objContext, string name)
        {
            var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join hr_position pos on pos.id=emp.Position
                            where pos.Name = @name
                            union all
							select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join HR_EmpPos empos on emp.ID = empos.EmployeeID
                            inner join hr_position pos on pos.id=empos.PositionID
                            where pos.Name = @name";
            return BuildUsers(objContext, sql, new SqlParameter("@name", name ?? string.Empty));
        }

        /// <summary>
        /// Looks the user up through the employee ID rather than the user ID.
        /// </summary>
        internal static Hashtable GetUsersByEmpID(Entities objContext, int id)
        {
            var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            where emp.id = " + id;
            return BuildUsers(objContext, sql);
        }
        /// <summary>
        /// Only the employee's own Organization column counts; positions held elsewhere are not
        /// considered.
        /// </summary>
        internal static Hashtable GetUsersByOrganizationID(Entities objContext, int id)
        {
            var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join hr_Organization org on org.id=emp.Organization
                            where org.id = " + id;
            return BuildUsers(objContext, sql);
        }
        /// <summary>
        /// Returns users whose primary position belongs to the organisation and is marked
        /// orgowner=1. Positions held through HR_EmpPos are not included.
        /// </summary>
        internal static Hashtable GetOwnerUsersByOrganizationID(Entities objContext, int id)
        {
            var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join hr_position pos on pos.id=emp.Position
							inner join hr_organization org on org.id=pos.organizationid and pos.orgowner=1
                            where org.id = " + id;
            return BuildUsers(objContext, sql);
        }
        /// <summary>
        /// Matches by exact organisation name, so every organisation with that name contributes its
        /// owners.
        /// </summary>
        internal static Hashtable GetOwnerUsersByOrganizationName(Entities objContext, string name)
        {
            var sql = @"select sysuser.id as UserID, emp.Email, emp.Mobile from sys_user sysuser
                            inner join hr_employee emp on sysuser.id = emp.[User]
                            inner join hr_position pos on pos.id=emp.Position
							inner join hr_organization org on org.id=pos.organizationid and pos.orgowner=1
                            where org.Name = @name";
            return BuildUsers(objContext, sql, new SqlParameter("@name", name ?? string.Empty));
        }
        /// <summary>
        /// Replaces each IsSubOrg(parent, child) call in the text with "true" or "false". The first
        /// argument may not contain '(' and the second may not contain ')'. Any call that does not
        /// split into exactly two parts on commas becomes "false".
        /// </summary>
        private static string EvalIsSubOrg(Entities objContext, FM_FlowInstance fi, string customActor)
        {
            Regex regex = new Regex(@"IsSubOrg *\([^\(]+,[^\)]+\)");
            var matches = regex.Matches(customActor);
            foreach (Match m in matches)
            {
                var paras = m.Value.Split(',');
                if (paras.Length == 2)
                {
                    // Spaces and single quotes are trimmed from both ends, so "IsSubOrg('Sales',
                    // 'East')" gives parent "Sales" and child "East".
                    var p1 = paras[0].Split('(')[1].Trim(new char[]{' ','\''});
                    var p2 = paras[1].Split(')')[0].Trim(new char[]{' ','\''});

                    // Organisations are found by name with FirstOrDefault, so a duplicated name
                    // resolves to whichever row comes first; an unknown name makes the call
                    // "false".
                    var parentOrg = objContext.HR_Organization.FirstOrDefault(o => o.Name == p1);
                    var childOrg = objContext.HR_Organization.FirstOrDefault(o => o.Name == p2);
                    // dbo.IsBelongToOrg is given the child ID first and the parent ID second; only
                    // a result of 1 gives "true". Replace rewrites every identical occurrence of
                    // the call text at once.
                    if (parentOrg != null && childOrg != null)                    
                        customActor = customActor.Replace(m.Value, objContext.ExecuteStoreQuery<int>(string.Format("select dbo.IsBelongToOrg({0},{1})", childOrg.ID, parentOrg.ID)).First() == 1 ? "true" : "false");
                    else
                        customActor = customActor.Replace(m.Value, "false");
                }
                else customActor = customActor.Replace(m.Value, "false");
            }
             return customActor;
        }

        /// <summary>
        /// Same parsing and replacement as EvalIsSubOrg, but names are looked up in HR_Position and
        /// tested with dbo.IsBelongToPos.
        /// </summary>
        private static string EvalIsSubPos(Entities objContext, FM_FlowInstance fi, string customActor)
        {
            Regex regex = new Regex(@"IsSubPos *\([^\(]+,[^\)]+\)");
            var matches = regex.Matches(customActor);
            foreach (Match m in matches)
            {
                var paras = m.Value.Split(',');
                if (paras.Length == 2)
                {
                    var p1 = paras[0].Split('(')[1].Trim(new char[] { ' ', '\'' });
                    var p2 = paras[1].Split(')')[0].Trim(new char[] { ' ', '\'' });

                    var parentPos = objContext.HR_Position.FirstOrDefault(o => o.Name == p1);
                    var childPos = objContext.HR_Position.FirstOrDefault(o => o.Name == p2);
                    if (parentPos != null && childPos != null)
                        customActor = customActor.Replace(m.Value, objContext.ExecuteStoreQuery<int>(string.Format("select dbo.IsBelongToPos({0},{1})", childPos.ID, parentPos.ID)).First() == 1 ? "true" : "false");
                    else
                        customActor = customActor.Replace(m.Value, "false");
                }
                else customActor = customActor.Replace(m.Value, "false");
            }
            return customActor;
        }

        /// <summary>
        /// Resolves a flow's custom-actor expression to recipients. Each ##...## token is first
        /// replaced with its calculated value for the flow instance, using
        /// FlowUtil.EntityOjbContext rather than objContext. Then IsSubOrg calls and IsSubPos calls
        /// are rewritten, in that order.
        /// </summary>
        internal static Hashtable GetCustomActor(Entities objContext, FM_FlowInstance fi, string customActor)
        {
            Regex regex = new Regex("##[^#]+##");
            var matches = regex.Matches(customActor);
            foreach (Match m in matches)
            {
               customActor = customActor.Replace(m.Value, CalculateHelper.GetCalculatedValue(FlowUtil.EntityOjbContext,m.Value, fi, true));
            }

            customActor = EvalIsSubPos(objContext, fi, EvalIsSubOrg(objContext, fi, customActor));
            var users = new Hashtable();
            // CalculateHelper.Calculate evaluates the rewritten text; its string result is then
            // scanned for four kinds of delimited names: //position//, %%role%%, --organisation--
            // for its owners, and &&user&&.
            var str = CalculateHelper.Calculate(customActor).ToString();
            // Each kind's users are merged into one table through CommonHelper.AddRange, in the
            // order positions, roles, organisation owners, user names.
            CommonHelper.AddRange(GetCustomActor(objContext, str, "//[^/]+//", 0), users);
            CommonHelper.AddRange(GetCustomActor(objContext, str, "%%[^%]+%%", 1), users);
            CommonHelper.AddRange(GetCustomActor(objContext, str, "--[^-]+--", 2), users);
            CommonHelper.AddRange(GetCustomActor(objContext, str, "&&[^&]+&&", 3), users);
            return users;
        }
        
        /// <summary>
        /// Type selects the lookup: 0 position name, 1 role name, 2 organisation owners, 3 user
        /// name. Any other value adds nothing. A name cannot contain its own delimiter character,
        /// because the patterns exclude it.
        /// </summary>
        private static Hashtable GetCustomActor(Entities objContext, string item, string exp, int type)
        {
             
            var r = new Regex(exp);
            var matches = r.Matches(item);
            var users = new Hashtable();
            foreach (Match m in matches)
            {
                switch (type)
                {
                    case 0:
                        // Trim removes the delimiter characters from both ends only, so
                        // "//Clerk//" gives "Clerk".
                        CommonHelper.AddRange(UserMan.GetUsersByPositionName(objContext, m.Value.Trim(new char[] { '/' })), users);
                        break;
                    case 1:
                        CommonHelper.AddRange(UserMan.GetUsersByRoleName(objContext, m.Value.Trim(new char[] { '%' })), users);
                        break;
                    case 2:
                        CommonHelper.AddRange(UserMan.GetOwnerUsersByOrganizationName(objContext, m.Value.Trim(new char[] { '-' })), users);
                        break;
                    case 3:
                        CommonHelper.AddRange(UserMan.GetUsersByUserName(objContext, m.Value.Trim(new char[] { '&' })), users);
                        break;
                }
            }
            return users;   
        }

        /// <summary>
        /// Runs the query with any given parameters and maps each row into a new ActivityActor
        /// keyed by UserID. When a user appears in several rows, for example from both branches of
        /// a union all, the first row's Email and Mobile are kept.
        /// </summary>
        private static Hashtable BuildUsers(Entities objContext, string sql, params object[] parameters)
        {
            var result = objContext.ExecuteStoreQuery<ActivityActor>(sql, parameters);
            var users = new Hashtable();
            foreach (var item in result)
            {
                var unitKey = item.UserID;
                if (!users.ContainsKey(unitKey))
                {
                    users.Add(unitKey, new ActivityActor()
                    {
                        UserID = unitKey,
                        Email = item.Email,
                        Mobile = item.Mobile
                    });
                }
            }
            return users;
        }

        /// <summary>
        /// Reads, for the user's employee organisation, the database functions CalendarOrg and
        /// WorkTimeSettingOrg. The query uses its own SqlConnection opened from the store
        /// connection string of the context.
        /// </summary>
        public static void GetCalendarSettingOrgID(Entities objContext, int userId, out int? wtOrgId, out int? calendarOrgId)
        {
            string sql = string.Format(@"select [dbo].[CalendarOrg](e.Organization),[dbo].[WorkTimeSettingOrg](e.Organization) from Sys_User u
inner join HR_Employee e on u.ID=e.[User]
 where u.ID={0}", userId);
            // Both outputs start as null, so a user without an employee row, which gives no result
            // row, leaves both unset.
            wtOrgId = null;
            calendarOrgId = null;
            using (var sqlConn = new SqlConnection(((EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                sqlConn.Open();
                var cmd = new SqlCommand(sql, sqlConn);
                var sqlReader = cmd.ExecuteReader();
                // Only the first row is read. Column 0 feeds calendarOrgId and column 1 feeds
                // wtOrgId, the reverse of the parameter order.
                if (sqlReader.Read())
                {
                    int r1 = sqlReader.GetInt32(0);
                    // Values of zero or less are treated as "no setting" and leave the output
                    // null.
                    if (r1 > 0)
                        calendarOrgId = r1;
                    r1 = sqlReader.GetInt32(1);
                    if (r1 > 0)
                        wtOrgId = r1;
                }
            }
        }

        /// <summary>
        /// Returns the active delegations made by any of the given users that cover this flow or
        /// its group, where a FlowGroupID or FlowID of 0 covers all. Each row carries the
        /// delegator's name and the delegate's contact data, which may be null because of the left
        /// join.
        /// </summary>
        internal static DataTable GetDelegaters(Entities objContext, int flowId, int flowGroupId, Hashtable users)
        {
            var sb = new StringBuilder();
            foreach (DictionaryEntry de in users)
            {
                sb.Append(de.Key);
                sb.Append(",");
            }
            // With no users the method returns null instead of an empty table.
            if (sb.Length > 0)
            {
                // Drops the trailing comma, so keys 3 and 8 give "3,8".
                sb.Length -= 1;
                var sql = string.Format(@"select Delegator, Sys_User.Name as DelegatorName, Delegater, HR_Employee.Email,HR_Employee.Mobile from FM_Delegate
                                                left join HR_Employee on FM_Delegate.Delegater=HR_Employee.[User]
                                                inner join Sys_User on FM_Delegate.Delegator=Sys_User.ID
                                                where FM_Delegate.Forbidden=0 and (FM_Delegate.BeginDate is null or FM_Delegate.BeginDate <= getdate()) and (FM_Delegate.EndDate is null or FM_Delegate.EndDate >= getdate()) 
                                                and (FM_Delegate.FlowGroupID=0 or FM_Delegate.FlowGroupID={0}) and (FM_Delegate.FlowID=0 or FM_Delegate.FlowID={1}) and FM_Delegate.Delegator in ({2})", flowGroupId, flowId, sb);
                // The table is filled through a separate SqlConnection using the context's store
                // connection string; the connection is disposed after Fill, and the table stays
                // usable.
                using (var conn = new SqlConnection(((EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
                {
                    conn.Open();
                    var cmd = new SqlCommand(sql, conn);
                    var adapater = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    adapater.Fill(dt);
                    return dt;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据用户编号获取用户所在组织
        /// </summary>
        internal static HR_Organization GetOrganizationByUserID(Entities objContext, int userId)
        {
            // User IDs of 1 or less are not mapped to an organisation.
            if (userId <= 1)
                return null;

            // Include loads the organisation together with the employee. Count and First send two
            // queries, and with several matching employees the first one returned is used, with no
            // ordering applied.
            var q1 = objContext.HR_Employee.Include("HR_Organization").Where(e => e.User == userId);
            if (q1.Count() == 0)
                return null;
            return q1.First().HR_Organization;
        }
        /// <summary>
        /// Links employees to user accounts: for each employee whose ID is not yet stored as any
        /// user's EmpID, it sets EmpID on the user that the employee's User column points to.
        /// </summary>
        public static void SyncUserAndEmp(Entities objContext)
        {
            // Each row becomes "employeeId|userId", for example "12|5". An employee with a null
            // User gives a null string under SQL Server's default null concatenation.
            string sql = @"select CONVERT(nvarchar(8), e.ID)+'|'+ CONVERT(nvarchar(8), e.[User]) from HR_Employee e
                            left join Sys_User u on e.ID=u.EmpID
                            where u.ID is null";
            var list = objContext.ExecuteStoreQuery<string>(sql).ToList();
            if (list.Count() > 0)
            {
                var str = new StringBuilder();
                foreach (var item in list)
                {
                    // The null rows are skipped here, so employees without a user are left alone.
                    if (item != null)
                    {
                        var arr = item.Split('|');
                        // Each pair adds one update statement; "12|5" gives "update Sys_User set
                        // EmpID=12 where ID=5".
                        str.AppendFormat(" update Sys_User set EmpID={0} where ID={1} ", arr[0], arr[1]);
                    }
                }
                if (str.Length > 0)
                {
                    // All the updates go to the database as one command batch.
                    objContext.ExecuteStoreCommand(str.ToString());
                }
            }
        }
    }
}
