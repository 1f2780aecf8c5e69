/*
 * Copies an Active Directory organizational-unit tree and its user accounts into the entity
 * model's HR and system tables, one incremental pass per call to SychnDomain. Settings come from
 * Sys_Profile group 10. The pass binds to the configured root OU and first syncs the OUs below it
 * into HR_Organization. It then hands the resulting organization list to the user pass, which
 * fills Sys_User, HR_Employee, roles and job titles. Only entries whose whenChanged is later than
 * the stored last-sync time are created or updated, but every entry's name is collected, so
 * organizations, users and employees that have left the directory are disabled or dismissed. All
 * work goes through one static context that is saved once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.Security.Cryptography;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data;
using System.Data.Objects;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;

namespace EVTARIA.Service
{
    /// <summary>
    /// The static fields live for the process. The context, default position and role group are
    /// made on first use and reused by later passes, so tracked entities stay in the same context
    /// across calls.
    /// </summary>
    class AutoSychnDomain
    {
        //部门开始编号。
        static int _currentNo = 0;
        //所属实体对象。
        static Entities _objContext = null;
        //缺省职位。
        static HR_Position _pos = null;

        /// <summary>
        /// Role group that new roles from CreateUserRole are put in. It is loaded once: the first
        /// stored group, or a new one added when none exists.
        /// </summary>
        static Sys_RoleGroup _roleGroup = null;

        /// <summary>
        /// 开始域同步。
        /// </summary>
        /// <returns>返回同步影响的行数。</returns>
        internal static int SychnDomain()
        {
            // Stays -1 when sync is switched off or the domain or account setting is blank;
            // otherwise it becomes the SaveChanges count.
            int result = -1;
            if (_objContext == null)
            {
                // The context is created once and kept, so later calls reuse its tracked entities.
                _objContext = new Entities();
            }
            //1001-是否开启域同步
            //1002-域名称。1003-域账号。1004-域账户密码。1005-根节点。1006-更新时间。
            var pros = _objContext.Sys_Profile.Where(p => p.GroupID == 10);
            // Sync runs only when setting 1001 holds exactly "1".
            var autoSycn = pros.FirstOrDefault(p => p.ID == 1001 && p.Value == "1");
            if (autoSycn != null)
            {
                string domain = pros.FirstOrDefault(p => p.ID == 1002).Value;
                if (!string.IsNullOrWhiteSpace(domain))
                {
                    string accountName = pros.First(p => p.ID == 1003).Value;
                    if (!string.IsNullOrWhiteSpace(accountName))
                    {
                        string pass = pros.First(p => p.ID == 1004).Value;
                        string rootNode = pros.First(p => p.ID == 1005).Value;
                        var lastSychnTimePro = pros.First(p => p.ID == 1006);
                        // An empty last-sync value falls back to a fixed early date, so on a first
                        // run every directory entry counts as changed.
                        DateTime lastSychnTime = string.IsNullOrEmpty(lastSychnTimePro.Value) ? new DateTime(1977, 6, 26) : DateTime.Parse(lastSychnTimePro.Value);
                        // Only a non-null time overwrites setting 1006. The "yyyy-MM-dd HH:mm:ss"
                        // text is read back by DateTime.Parse on the next pass.
                        var sychnTime = SychnDomain(domain, accountName, pass, rootNode, lastSychnTime);
                        if (sychnTime.HasValue)
                        {
                            lastSychnTimePro.Value = sychnTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        // The save runs even when no entry changed, because the disable and
                        // dismiss steps may still have set flags.
                        result = _objContext.SaveChanges();
                        // UserMan.SyncUserAndEmp receives the same context after the save.
                        UserMan.SyncUserAndEmp(_objContext);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 同步域。
        /// </summary>
        /// <param name="domainName">域名。</param>
        /// <param name="userName">用户名。</param>
        /// <param name="password">密码。</param>
        /// <param name="ouName">根节点</param>
        /// <param name="lastSychnTime">上次同步时间。</param>
        /// <returns>返回同步时间。</returns>
        static DateTime? SychnDomain(string domainName, string userName, string password, string ouName, DateTime lastSychnTime)
        {
            // Binds to the domain root with the configured account and Secure authentication.
            DirectoryEntry adRoot = new DirectoryEntry("LDAP://" + domainName, userName, password, AuthenticationTypes.Secure);
            // Children.Find looks only at direct children, so the root OU must sit directly under
            // the domain root.
            DirectoryEntry child = adRoot.Children.Find("OU=" + ouName);
            // One searcher serves both passes: SychnOrgs sets its filter first and SychnUsers
            // replaces it.
            DirectorySearcher mySearcher = new DirectorySearcher(child);
            DateTime? orgTime;    //机构更新时间。
            // Organizations are synced first because the user pass maps each account to an
            // organization from that list.
            DateTime? result = SychnUsers(domainName, SychnOrgs(lastSychnTime, mySearcher, ouName, adRoot, out orgTime), lastSychnTime, mySearcher);
            mySearcher.Dispose();
            child.Dispose();
            adRoot.Dispose();
            // Returns the later of the two times. Example: OUs changed at 10:00 and users at 11:30
            // give 11:30. With nothing changed it returns null and the stored time stays.
            if (orgTime.HasValue)
            {
                if (result.HasValue)
                {
                    return orgTime.Value > result.Value ? orgTime : result;
                }
                else
                {
                    return orgTime;
                }
            }
            else if (result.HasValue)
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 同步机构。
        /// </summary>
        /// <param name="lastSychnTime">上次同步时间。</param>
        /// <param name="mySearcher">当前域结构查询器。</param>
        /// <param name="ouName">根机构名称。</param>
        /// <param name="maxTime">机构最新更新时间。</param>
        /// <returns>返回同步后的机构。</returns>
        static List<HR_Organization> SychnOrgs(DateTime lastSychnTime, DirectorySearcher mySearcher,
            string ouName, DirectoryEntry adRoot, out DateTime? maxTime)
        {
            // The subtree search also returns the root OU itself, which the name check below
            // skips.
            mySearcher.Filter = "(objectClass=organizationalUnit)";
            ObjectSet<HR_Organization> orgs = _objContext.HR_Organization;
            var ous = mySearcher.FindAll();
            List<HR_Organization> hasHandled = new List<HR_Organization>();
            // ruNames gathers every OU name, changed or not, so ForbiddenOrgs disables only OUs
            // that are really gone.
            List<string> ruNames = new List<string>();
            maxTime = null;
            // Resetting the counter makes new department numbers reseed from the largest
            // organization Number.
            _currentNo = 0;
            foreach (SearchResult ou in ous)
            {
                DirectoryEntry rootOu = ou.GetDirectoryEntry();
                string ouNameC = rootOu.Properties["ou"][0].ToString();
                // The match is by name, so any nested OU with the same name as the root is skipped
                // as well.
                if (ouNameC != ouName)
                {
                    ruNames.Add(ouNameC);
                    DateTime whenChgTime = (DateTime)rootOu.Properties["whenChanged"][0];
                    // Strictly later only; an entry changed exactly at the stored time is not
                    // processed again.
                    if (whenChgTime > lastSychnTime)
                    {
                        if (!maxTime.HasValue || maxTime.Value < whenChgTime)
                        {
                            maxTime = whenChgTime;
                        }
                        // The OU may already be in hasHandled if it was created earlier as the
                        // parent of another OU.
                        CreateOrUpdateOrg(adRoot, ous, orgs, rootOu, ouName, hasHandled);
                    }
                }
            }

            // Runs after the loop, once hasHandled holds every changed OU.
            ForbiddenOrgs(orgs, ruNames, hasHandled);
            ous.Dispose();
            // The list holds the changed organizations plus the unchanged stored ones that
            // ForbiddenOrgs added.
            return hasHandled;
        }

        //创建或修改组织结构。
        static HR_Organization CreateOrUpdateOrg(DirectoryEntry adRoot, SearchResultCollection ous, ObjectSet<HR_Organization> orgs, DirectoryEntry dir, string ouName, List<HR_Organization> hasHandled)
        {
            string ou = dir.Properties["ou"][0].ToString();
            // Names are the key. hasHandled is searched first so an organization added earlier in
            // this pass, not yet saved, is found; a query on the set reads only stored rows.
            HR_Organization org = hasHandled.FirstOrDefault(o => o.Name == ou) ?? orgs.FirstOrDefault(o => o.Name == ou);
            if (org != null)
            {
                UpdateOrg(adRoot, ous, orgs, dir, hasHandled, org, ouName);
            }
            else
            {
                org = new HR_Organization();
                // _currentNo is shared between the department and employee numbering and is reset
                // at the start of each pass. It is seeded once per pass from the largest existing
                // Number plus one. Example: a largest Number of "007" gives "008" for the next new
                // department. Numbers that are not integers count as 0.
                if (_currentNo == 0 && orgs.Count() > 0)
                {
                    int n;
                    _currentNo = orgs.Select(o => o.Number).AsEnumerable().Max(s => Int32.TryParse(s, out n) ? n : 0) + 1;
                }

                // If there are no rows, numbering starts at "001".
                if (_currentNo == 0)
                {
                    org.Number = "001";
                    _currentNo = 1;
                }
                else
                {
                    org.Number = string.Format("{0:000}", _currentNo);
                }
                _currentNo++;
                org.Name = ou;
                // Checked in order: "集团" gives 1, then "分公司" gives 2, then "公司" gives 4, and
                // anything else gives 3. "分公司" must come before "公司" because it contains it; a
                // name such as "华东分公司" therefore gets 2.
                org.OrgTypeID = ou.IndexOf("集团") > -1 ? 1 : (ou.IndexOf("分公司") > -1 ? 2 : (ou.IndexOf("公司") > -1 ? 4 : 3));
                _objContext.HR_Organization.AddObject(org);
                // The new organization is added before UpdateOrg so that a recursive parent lookup
                // can link to it.
                UpdateOrg(adRoot, ous, orgs, dir, hasHandled, org, ouName);
            }

            // Parents created through recursion reach hasHandled before their child.
            hasHandled.Add(org);
            return org;
        }

        /// <summary>
        /// Searches under the OU named ouName. It returns the stored parent of the first child OU
        /// whose parent's name is not a name in rootOus. Failing that, it returns the organization
        /// of the first matched employee whose organization is outside rootOus, or null.
        /// </summary>
        static HR_Organization FindExistOrg(string ouName, ObjectSet<HR_Organization> orgs, ObjectSet<HR_Employee> emps, DirectoryEntry adRoot, SearchResultCollection rootOus)
        {
            DirectoryEntry d = adRoot.Children.Find("OU=" + ouName);
            DirectorySearcher ds = new DirectorySearcher(d);

            ds.Filter = "(objectClass=organizationalUnit)";

            SearchResultCollection ous = ds.FindAll();
            foreach (SearchResult ou in ous)
            {
                string ouNameChild = ou.Properties["ou"][0].ToString();
                // Skips the OU that the search is rooted at.
                if (ouNameChild != ouName)
                {
                    HR_Organization org = orgs.FirstOrDefault(o => o.Name == ouNameChild);
                    if (org != null)
                    {
                        // HR_Organization2 is the parent link, the same one UpdateOrg sets.
                        var parentOrg = org.HR_Organization2;
                        if (parentOrg != null)
                        {
                            string k = parentOrg.Name;
                            bool contain = false;
                            foreach (SearchResult r in rootOus)
                            {
                                if (k == r.Properties["ou"][0].ToString())
                                {
                                    contain = true;
                                    break;
                                }
                            }

                            if (!contain)
                            {
                                return parentOrg;
                            }
                        }
                    }
                }
            }
            
            // Second pass: accounts below the OU, matched to employees by EngName.
            ds.Filter = "(objectClass=user)";
            ous = ds.FindAll();
            foreach (SearchResult ou in ous)
            {
                string ouNameChild = ou.Properties["sAMAccountName"][0].ToString();
                var emp = emps.FirstOrDefault(o => o.EngName == ouNameChild);
                if (emp != null)
                {
                    var org = emp.HR_Organization;
                    if (org != null)
                    {
                        string k = org.Name;
                        bool contain = false;
                        foreach (SearchResult r in rootOus)
                        {
                            if (k == r.Properties["ou"][0].ToString())
                            {
                                contain = true;
                                break;
                            }
                        }

                        if (!contain)
                        {
                            return org;
                        }
                    }
                }
            }

            return null;
        }

        static void UpdateOrg(DirectoryEntry adRoot, SearchResultCollection ous, ObjectSet<HR_Organization> orgs, DirectoryEntry dir, List<HR_Organization> hasHandled, HR_Organization org, string ouName)
        {
            // The organization's parent comes from the directory entry's parent, not from stored
            // data.
            DirectoryEntry parent = dir.Parent;
            // A parent without an "ou" attribute, such as the domain root, makes this a top-level
            // organization.
            if (parent != null && parent.Properties.Contains("ou"))
            {
                string ou = parent.Properties["ou"][0].ToString();
                // An OU directly under the configured root also becomes top-level.
                if (ou != ouName)
                {
                    // A parent not handled yet is created or updated first through
                    // CreateOrUpdateOrg, even if its own whenChanged is old.
                    var parentOrg = hasHandled.FirstOrDefault(o => o.Name == ou);
                    if (parentOrg != null)
                    {
                        org.HR_Organization2 = parentOrg;
                    }
                    else
                    {
                        org.HR_Organization2 = CreateOrUpdateOrg(adRoot, ous, orgs, parent, ouName, hasHandled);
                    }
                }
                else
                {
                    org.ParentID = null;
                }
            }
            else
            {
                org.ParentID = null;
            }

            org.Description = GetPropertyValue(dir, "description");
        }

        /// <summary>
        /// 禁用域内已删除的机构。
        /// </summary>
        /// <param name="orgs">存在的机构列表</param>
        /// <param name="ous">域内最新机构列表。</param>
        static void ForbiddenOrgs(ObjectSet<HR_Organization> orgs, List<string> ous, List<HR_Organization> hasHandled)
        {
            // Walks every stored organization, whether or not it changed in this pass.
            foreach (var org in orgs)
            {
                if (ous.Count(ou => ou == org.Name) == 0)    //一方不存在了，停用。
                {
                    org.Forbidden = true;
                }
                else    //一方存在。
                {
                    // Unchanged but still-present organizations join hasHandled so the user pass
                    // can map accounts to them.
                    if (hasHandled.Count(o => o.Name == org.Name) == 0)
                    {
                        hasHandled.Add(org);
                    }
                }
            }
        }

        /// <summary>
        /// 同步用户。
        /// </summary>
        /// <param name="orgs">同步后的机构。</param>
        /// <param name="lastSychnTime">上次同步时间。</param>
        /// <param name="mySearcher">域结构查询器。</param>
        /// <returns>返回用户最新更新时间。</returns>
        static DateTime? SychnUsers(string domainName, List<HR_Organization> orgs, DateTime lastSychnTime, DirectorySearcher mySearcher)
        {
            //记录用户已存在的最大数目。
            _currentNo = 0;
            // objectCategory=person leaves computer accounts out, since those are also
            // objectClass=user.
            mySearcher.Filter = "(&(objectClass=user)(objectCategory=person))";
            // Only users with ID above 1 are matched, created against, or disabled.
            var users = _objContext.Sys_User.Where(u => u.ID > 1);
            var emps = _objContext.HR_Employee;
            var roles = _objContext.Sys_Role;
            if (_roleGroup == null)
            {
                _roleGroup = _objContext.Sys_RoleGroup.FirstOrDefault();
                if (_roleGroup == null)
                {
                    _roleGroup = new Sys_RoleGroup() { Name = "角色组" };
                    _objContext.Sys_RoleGroup.AddObject(_roleGroup);
                }
            }
            

            // The roles are copied into a list, and roles created during this pass are added to
            // it. CreateUserRole looks roles up there and creates a new
            // Sys_Role for each unseen name.
            List<Sys_Role> rs = new List<Sys_Role>();
            foreach (var r in roles)
            {
                rs.Add(r);
            }

            // The searcher is still rooted at the configured OU, so only accounts beneath it are
            // seen.
            SearchResultCollection us = mySearcher.FindAll();
            List<string> userNames = new List<string>();
            DateTime? maxTime = null;
            foreach (SearchResult u in us)
            {
                DirectoryEntry ud = u.GetDirectoryEntry();
                // Every account name is recorded before the time check, so unchanged accounts are
                // not disabled or dismissed.
                userNames.Add(ud.Properties["sAMAccountName"][0].ToString());
                DateTime whenChgTime = (DateTime)ud.Properties["whenChanged"][0];
                if (whenChgTime > lastSychnTime)
                {
                    if (!maxTime.HasValue || maxTime.Value < whenChgTime)
                    {
                        maxTime = whenChgTime;
                    }

                    // The user must exist before its role links can be made.
                    var user = CreateOrUpdateUser(domainName, orgs, users, emps, ud);
                    SychnUserRole(rs, ud, user);
                }
            }

            us.Dispose();
            // Disabling and dismissal run after all accounts are collected.
            ForbiddenUsers(users, userNames);
            DismissEmp(emps, userNames);
            return maxTime;
        }

        static void SychnUserRole(List<Sys_Role> roles, DirectoryEntry userEntry, Sys_User user)
        {
            if (userEntry.Properties.Contains("memberOf"))
            {
                List<string> memberRoleNames = new List<string>();
                for (int i = 0; i < userEntry.Properties["memberOf"].Count; i++)
                {
                    string member = userEntry.Properties["memberOf"][i].ToString();
                    if (!string.IsNullOrEmpty(member))
                    {
                        // memberOf holds group DNs; the value of the first component becomes the
                        // role name. Example: "CN=Sales,OU=Groups,DC=corp,DC=local" gives "Sales".
                        string firstMem = member.Split(',')[0];
                        string roleName = firstMem.Split('=')[1];
                        CreateUserRole(roles, roleName, user);
                        memberRoleNames.Add(roleName);
                    }
                }

                // Only users that are already stored, with a positive ID, lose memberships that
                // are no longer in memberOf. A stored user with no memberOf attribute loses all
                // existing roles.
                if (user.ID > 0)
                {
                    var userRoles = _objContext.Sys_UserRole.Where(ur => ur.UserID == user.ID);
                    foreach (var ur in userRoles)
                    {
                        // A stored link whose role name is no longer among the groups is deleted.
                        if (memberRoleNames.Count(r => r == ur.Sys_Role.Name) == 0)
                        {
                            _objContext.Sys_UserRole.DeleteObject(ur);
                        }
                    }
                }
            }
            else if (user.ID > 0)
            {
                foreach (var ur in _objContext.Sys_UserRole.Where(x => x.UserID == user.ID))
                {
                    _objContext.Sys_UserRole.DeleteObject(ur);
                }
            }
        }

        static void CreateUserRole(List<Sys_Role> roles, string roleName, Sys_User user)
        {
            // The lookup runs against the in-memory list, which also holds roles created earlier
            // in this pass.
            var role = roles.FirstOrDefault(r => r.Name == roleName);
            if (role == null)
            {
                // A new role is added to the list so that later users in the same group reuse it
                // rather than create another.
                role = new Sys_Role() { Name = roleName, Sys_RoleGroup = _roleGroup };
                _objContext.Sys_Role.AddObject(role);
                roles.Add(role);
                _objContext.Sys_UserRole.AddObject(new Sys_UserRole() { Sys_Role = role, Sys_User = user });
            }
            else if (user.ID <= 0 || role.ID <= 0 || _objContext.Sys_UserRole.Count(ur => ur.RoleID == role.ID && ur.UserID == user.ID) == 0)
            {
                _objContext.Sys_UserRole.AddObject(new Sys_UserRole() { Sys_Role = role, Sys_User = user });
            }
        }

        static Sys_User CreateOrUpdateUser(string domainName, List<HR_Organization> orgs, IQueryable<Sys_User> users, ObjectSet<HR_Employee> emps, DirectoryEntry dir)
        {
            string name = dir.Properties["sAMAccountName"][0].ToString();
            // The account name is the key: it matches Sys_User.Number and HR_Employee.EngName.
            Sys_User user = users.FirstOrDefault(o => o.Number == name);
            var emp = emps.FirstOrDefault(o => o.EngName == name);
            if (emp == null)
            {
                emp = new HR_Employee();
                // The counter was reset in SychnUsers, so employee numbers seed from the largest
                // employee Number, as department numbers do.
                if (_currentNo == 0 && emps.Count() > 0)
                {
                    int n;
                    _currentNo = emps.Select(o => o.Number).AsEnumerable().Max(s => Int32.TryParse(s, out n) ? n : 0) + 1;
                }

                if (_currentNo == 0)
                {
                    emp.Number = "001";
                    _currentNo = 1;
                }
                else
                {
                    emp.Number = string.Format("{0:000}", _currentNo);
                }
                _currentNo++;
                emp.EngName = name;
                emp.EmpType = (int)EmployeeType.Formal;
                // Every new employee gets the shared default position from GetPosition.
                emp.HR_Position = GetPosition(orgs);
                _objContext.HR_Employee.AddObject(emp);
            }

            if (user == null)
            {
                user = new Sys_User();
                user.Number = name;
                // New users get a random password, stored encrypted.
                user.Password = SecurityHelper.EncryptString(CreateInitialPassword());
                user.GroupID = 1;
                // DomainUser is the domain name, a backslash and the account. Example:
                // "corp.local" and "jdoe" give "corp.local\jdoe".
                user.DomainUser = string.Format("{0}\\{1}", domainName, name);
                _objContext.Sys_User.AddObject(user);
            }
            // An account back in the directory (restored or made again under its name) is no
            // longer disabled, as ForbiddenUsers disabled it while it was gone.
            user.Forbidden = false;
            emp.Sys_User = user;
            UpdateUser(dir, user);
            // Must follow UpdateUser, which sets the user's Name that the employee copies.
            emp.Name = user.Name;
            UpdateEmp(dir, emp, orgs);
            return user;
        }

        //生成随机初始密码。
        static string CreateInitialPassword()
        {
            // 18 random bytes encode to exactly 24 Base64 characters, with no '=' padding because
            // 18 is a multiple of 3.
            byte[] bytes = new byte[18];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        static void UpdateUser(DirectoryEntry dir, Sys_User user)
        {
            string name = GetPropertyValue(dir, "displayName");
            if (name == null)
            {
                // Surname and given name are joined with no separator, and a missing part adds
                // nothing.
                name = GetPropertyValue(dir, "sn") + GetPropertyValue(dir, "givenName");
            }
            // An empty result, including a displayName that is present but empty, falls back to
            // the account name.
            if (string.IsNullOrEmpty(name))
            {
                name = user.Number;
            }
            user.Name = name;
            user.Description = GetPropertyValue(dir, "description");
        }

        static string GetPropertyValue(DirectoryEntry dir, string propertyName)
        {
            if (dir.Properties.Contains(propertyName))
            {
                // Only the first value of a multi-valued attribute is returned; an attribute that
                // is not there gives null.
                return dir.Properties[propertyName][0].ToString();
            }

            return null;
        }

        static void UpdateEmp(DirectoryEntry dir, HR_Employee emp, List<HR_Organization> orgs)
        {
            emp.Mobile = GetPropertyValue(dir, "mobile");
            // The four parts are joined with no separators, and missing parts are left out.
            // Example: "China", "Zhejiang", "Hangzhou", "1 Road" give "ChinaZhejiangHangzhou1
            // Road".
            emp.Address = GetPropertyValue(dir, "co") + GetPropertyValue(dir, "st") + GetPropertyValue(dir, "l") + GetPropertyValue(dir, "streetAddress");
            emp.Email = GetPropertyValue(dir, "mail");
            emp.Description = GetPropertyValue(dir, "description");
            // The organization comes from the name of the account's parent OU. An account directly
            // under the root OU, or in a container with no "ou", gets no organization.
            var ou = GetPropertyValue(dir.Parent, "ou");
            emp.HR_Organization = orgs.FirstOrDefault(o => o.Name == ou);
            var job = GetPropertyValue(dir, "title");
            if (!string.IsNullOrEmpty(job))
            {
                var jobS = _objContext.AD_Job;
                // Jobs added earlier in this pass are looked up among the context's Added entries
                // first, because a query on the set sees only saved rows. This lets two users with
                // the same new title share one row.
                var j = _objContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Select(e => e.Entity).OfType<AD_Job>().FirstOrDefault(b => b.Name == job)
                    ?? jobS.FirstOrDefault(b => b.Name == job);
                if (j == null)
                {
                    j = new AD_Job() { Name = job };
                    _objContext.AD_Job.AddObject(j);
                }
                emp.AD_Job = j;
            }
        }

        /// <summary>
        /// 禁用域内已删除的用户。
        /// </summary>
        /// <param name="users">存在的用户列表。</param>
        /// <param name="ous">域内最新用户列表。</param>
        static void ForbiddenUsers(IQueryable<Sys_User> users, List<string> ous)
        {
            foreach (var user in users)
            {
                // A user whose Number is not among the directory's account names is disabled.
                if (ous.Count(ou => ou == user.Number) == 0)    //一方不存在了，停用。
                {
                    user.Forbidden = true;
                }
            }
        }

        /// <summary>
        /// 离职域内已删除的用户对应员工。
        /// </summary>
        /// <param name="emps">存在的用户员工列表。</param>
        /// <param name="ous">域内最新用户列表。</param>
        static void DismissEmp(ObjectSet<HR_Employee> emps, List<string> ous)
        {
            foreach (var emp in emps)
            {
                // An employee whose EngName is not among the account names is marked dismissed and
                // given the current time as FireDate.
                if (ous.FirstOrDefault(ou => ou == emp.EngName) == null)    //一方不存在了，停用。
                {
                    emp.EmpType = (int)EmployeeType.Dismission;
                    emp.FireDate = DateTime.Now;
                }
            }
        }

        static HR_Position GetPosition(List<HR_Organization> orgs)
        {
            // Cached across passes: the stored position named "员工", or a new one.
            if (_pos == null)
            {
                _pos = _objContext.HR_Position.FirstOrDefault(p => p.Name == "员工");
                if (_pos == null)
                {
                    _pos = new HR_Position() { Name = "员工" };
                    // A new position is attached to the first organization in the list with no
                    // parent, or to none.
                    _pos.HR_Organization = orgs.FirstOrDefault(o => !o.ParentID.HasValue);
                    _objContext.HR_Position.AddObject(_pos);
                }
            }

            return _pos;
        }
    }
}
