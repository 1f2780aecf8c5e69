/*
 * Serves a domain service's client over one shared Entity Framework context. Query methods return
 * message, lookup and employee rows. The Insert, Update and Delete methods only record state
 * changes on that context; the domain service framework persists them when a change set is
 * submitted. Message queries page in fixed blocks of 25, while employee listings by organization
 * take a page size and can test sub-organization membership through the store function
 * dbo.IsBelongToOrg. Page counts and page contents come from separate calls, so a client wanting
 * both makes each call with the same filter arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.AccessControl;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Properties;


// 实现位于项目根位置的域服务。You can edit these methods, add new methods, and
// associate attributes to exposed methods to expose them as service operations.

namespace EVTARIA.BPMN.Web.DomainService
{
    // Consider exposing a smaller API surface area by setting 
    // the ServiceContractAttribute.Namespace property to a value
    // that represents your service rather than the concrete class name.
    public partial class EntityService : LinqToEntitiesDomainService<EVTARIA.BPMN.Web.EntityDataModel.Entities>
    {
        #region 消息

        /// <summary>
        /// Returns one zero-based page of 25 Type 1 messages for the receiver, newest SendTime
        /// first, with Sys_User loaded. A null isDealed drops the IsDealed filter. For example,
        /// pageIndex 2 skips 50 rows and yields rows 50 to 74.
        /// </summary>
        public IQueryable<Sys_Message> GetTaskByReceiverId(int receiverId, bool? isDealed, int pageIndex)
        {
            if (isDealed == null)
            {
                return (from u in this.ObjectContext.Sys_Message.Include("Sys_User")
                        where u.Receiver == receiverId && u.Type == 1
                        orderby u.SendTime descending
                        select u)
                        .Skip(25 * pageIndex)
                        .Take(25);
            }

            return (from u in this.ObjectContext.Sys_Message.Include("Sys_User")
                    where u.Receiver == receiverId && u.Type == 1 && u.IsDealed == isDealed.Value
                    orderby u.SendTime descending
                    select u)
                    .Skip(25 * pageIndex)
                    .Take(25);
        }

        /// <summary>
        /// Counts the same rows that GetTaskByReceiverId pages through, and treats null isDealed
        /// the same way, so a client can derive the number of 25-row pages from it.
        /// </summary>
        public int StaticTaskCount(int receiverId, bool? isDealed)
        {
            if (isDealed == null)
            {
                return (from u in this.ObjectContext.Sys_Message
                        where u.Receiver == receiverId && u.Type == 1
                        select u).Count();
            }

            return (from u in this.ObjectContext.Sys_Message
                    where u.Receiver == receiverId && u.Type == 1 && u.IsDealed == isDealed
                    select u).Count();
        }

        /// <summary>
        /// Packs two counts into one string separated by a form-feed character: unread Type 0
        /// messages first, then undealt Type 1 messages. With counts 3 and 5 the result is 3, form
        /// feed, 5, so a client splits on '\f' and reads the parts in that order.
        /// </summary>
        public string GetUserStatics(int receiverId)
        {
            int newMsgCount = (from u in this.ObjectContext.Sys_Message
                               where u.Receiver == receiverId && u.Type == 0 && !u.IsReaded
                               select u).Count();

            int taskCount = (from u in this.ObjectContext.Sys_Message
                             where u.Receiver == receiverId && u.Type == 1 && !u.IsDealed
                             select u).Count();

            return String.Format("{0}{1}{2}", newMsgCount, '\f', taskCount);
        }
        /// <summary>
        /// A row the context already tracks is switched to Added, and a detached row is added to
        /// the set. In both cases nothing is written until the change set is persisted.
        /// </summary>
        public void InsertSys_Message(Sys_Message sys_Message)
        {
            if ((sys_Message.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_Message, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_Message.AddObject(sys_Message);
            }
        }
        
        #endregion

        #region 系统模块组

        /// <summary>
        /// Follows the same tracked-or-detached rule as InsertSys_Message.
        /// </summary>
        public void InsertSys_ModuleGroup(Sys_ModuleGroup sys_ModuleGroup)
        {
            if ((sys_ModuleGroup.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ModuleGroup, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ModuleGroup.AddObject(sys_ModuleGroup);
            }
        }

        #endregion

        #region 模块功能

        /// <summary>
        /// Follows the same tracked-or-detached rule as InsertSys_Message.
        /// </summary>
        public void InsertSys_ModuleFunc(Sys_ModuleFunc sys_ModuleFunc)
        {
            if ((sys_ModuleFunc.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ModuleFunc, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ModuleFunc.AddObject(sys_ModuleFunc);
            }
        }

        #endregion

        #region 系统模块


        /// <summary>
        /// Follows the same tracked-or-detached rule as InsertSys_Message.
        /// </summary>
        public void InsertSys_Module(Sys_Module sys_Module)
        {
            if ((sys_Module.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_Module, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_Module.AddObject(sys_Module);
            }
        }

        #endregion

        /// <summary>
        /// Attaches the client's current values as a modified entity, paired with the original copy
        /// that the submitted change set holds for it.
        /// </summary>
        public void UpdateSys_Message(Sys_Message currentSys_Message)
        {
            this.ObjectContext.Sys_Message.AttachAsModified(currentSys_Message, this.ChangeSet.GetOriginal(currentSys_Message));
        }

        public void UpdateSys_Module(Sys_Module currentSys_Module)
        {
            this.ObjectContext.Sys_Module.AttachAsModified(currentSys_Module, this.ChangeSet.GetOriginal(currentSys_Module));
        }

        public void UpdateSys_ModuleGroup(Sys_ModuleGroup currentSys_ModuleGroup)
        {
            this.ObjectContext.Sys_ModuleGroup.AttachAsModified(currentSys_ModuleGroup, this.ChangeSet.GetOriginal(currentSys_ModuleGroup));
        }

        /// <summary>
        /// A detached row is attached first, because DeleteObject acts only on entities the context
        /// tracks.
        /// </summary>
        public void DeleteSys_Message(Sys_Message sys_Message)
        {
            if ((sys_Message.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_Message.Attach(sys_Message);
            }
            this.ObjectContext.Sys_Message.DeleteObject(sys_Message);
        }

        public void DeleteSys_Module(Sys_Module sys_Module)
        {
            if ((sys_Module.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_Module.Attach(sys_Module);
            }
            this.ObjectContext.Sys_Module.DeleteObject(sys_Module);
        }

        public void DeleteSys_ModuleGroup(Sys_ModuleGroup sys_ModuleGroup)
        {
            if ((sys_ModuleGroup.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_ModuleGroup.Attach(sys_ModuleGroup);
            }
            this.ObjectContext.Sys_ModuleGroup.DeleteObject(sys_ModuleGroup);
        }

        /// <summary>
        /// Each lookup getter here leaves out rows flagged Forbidden, so disabled entries never
        /// reach the client.
        /// </summary>
        public IQueryable<AD_Education> GetAD_Education()
        {
            return this.ObjectContext.AD_Education.Where(a => !a.Forbidden);
        }

        public IQueryable<AD_EmpType> GetAD_EmpType()
        {
            return this.ObjectContext.AD_EmpType.Where(a => !a.Forbidden);
        }

        public IQueryable<AD_Gender> GetAD_Gender()
        {
            return this.ObjectContext.AD_Gender.Where(a => !a.Forbidden);
        }

        public IQueryable<AD_Married> GetAD_Married()
        {
            return this.ObjectContext.AD_Married.Where(a => !a.Forbidden);
        }

        public IQueryable<AD_OrganizationType> GetAD_OrganizationType()
        {
            return this.ObjectContext.AD_OrganizationType.Where(a => !a.Forbidden);
        }

        /// <summary>
        /// Returns the whole employee set without related entities, unlike the ID and user lookups
        /// below.
        /// </summary>
        public IQueryable<HR_Employee> GetHR_Employee()
        {
            return ObjectContext.HR_Employee;
        }

        /// <summary>
        /// Projects each employee to a BuziBaseDataEntity holding only ID, Name and Number, so the
        /// store query selects just those columns.
        /// </summary>
        public IQueryable<BuziBaseDataEntity> GetHR_Employees()
        {
            return ObjectContext.HR_Employee.Select(e => new BuziBaseDataEntity { ID = e.ID, Name = e.Name, Number = e.Number });
        }

        /// <summary>
        /// Loads position and organization with each match. The query does not limit the result to
        /// one row.
        /// </summary>
        public IQueryable<HR_Employee> GetHR_EmployeeByUserID(int userId)
        {
            var q = (from e in ObjectContext.HR_Employee.Include("HR_Position").Include("HR_Organization")
                     where e.User == userId
                     select e);

            return q;
        }

        /// <summary>
        /// Loads position, organization and education with the employee whose ID matches.
        /// </summary>
        public IQueryable<HR_Employee> GetHR_EmployeeByID(int id)
        {
            var q = from e in ObjectContext.HR_Employee.Include("HR_Position")
                                                    .Include("HR_Organization")
                                                    .Include("AD_Education")
                    where e.ID == id
                    select e;

            return q;
        }

        public int ReadHR_EmployeeByOrgIDCount(int orgId, bool includeSub, bool includeOffPos, int pageSize)
        {
            string cmd = string.Empty;
            if (includeSub)
            {
                // The store function decides membership, and a row is counted when the function
                // returns 1.
                cmd = " where dbo.IsBelongToOrg(Organization,@pid)=1";
            }
            else
            {
                cmd = " where Organization=@pid";
            }
            // Rows with EmpType 4 are counted only when includeOffPos is true, which matches the
            // filter in GetEmployeeByOrgID.
            if (!includeOffPos)
            {
                cmd = cmd + " and EmpType != 4";
            }

            int cnt = ObjectContext.ExecuteStoreQuery<int>("select count(ID) from HR_Employee" + cmd, new SqlParameter("@pid", orgId)).First();

            return CommonHelper.CalPageCount(cnt, pageSize);
        }

        /// <summary>
        /// A pageIndex of -1 returns every matching employee unpaged. Otherwise pageIndex is
        /// zero-based, so pageIndex 3 with pageSize 20 skips 60 rows and takes 20.
        /// </summary>
        public IEnumerable<HR_Employee> GetHR_EmployeeByOrgID(int orgId, bool includeSub, bool includeOffPos, int pageIndex, int pageSize)
        {
            if (pageIndex == -1)
            {
                return GetEmployeeByOrgID(orgId, includeSub, includeOffPos).AsEnumerable();
            }

            // Sorting and paging run in memory because the source is already an IEnumerable.
            // Without this setting, rows keep whatever order the store returned.
            if (Settings.Default.EmpOrderByLevel)
            {
                return GetEmployeeByOrgID(orgId, includeSub, includeOffPos)
                    .OrderByDescending(e => e.HR_JobLevel)
                    .ThenBy(e => e.Name)
                    .Skip(pageIndex * pageSize)
                    .Take(pageSize);
            }

            return GetEmployeeByOrgID(orgId, includeSub, includeOffPos)
                .Skip(pageIndex * pageSize)
                .Take(pageSize);
        }

        /// <summary>
        /// Loads every employee with position, organization, user and job level, then filters in
        /// memory rather than in the store query.
        /// </summary>
        private IEnumerable<HR_Employee> GetEmployeeByOrgID(int orgId, bool includeSub, bool includeOffPos)
        {
            var q = ObjectContext.HR_Employee.Include("HR_Position")
                                             .Include("HR_Organization")
                                             .Include("Sys_User")
                                             .Include("HR_JobLevel")
                                             .AsEnumerable()
                .Where(emp =>
                {
                    // A row with EmpType 4 passes only when includeOffPos is set; every other type
                    // always passes this test.
                    bool typeMatched = includeOffPos || emp.EmpType != 4;
                    // When includeSub is set, each employee costs one store call to
                    // dbo.IsBelongToOrg, with the employee's organization as @ID and orgId as
                    // @ParentID, and a result of 1 keeps the row.
                    if (includeSub)
                    {
                        // Casting to object selects the SqlParameter constructor that takes a
                        // value, not the one that takes a SqlDbType.
                        SqlParameter idParam = new SqlParameter("@ID", (object)emp.Organization);
                        SqlParameter parentParam = new SqlParameter("@ParentID", (object)orgId);
                        return typeMatched && ObjectContext.ExecuteStoreQuery<int>("select dbo.IsBelongToOrg(@ID,@ParentID)", idParam, parentParam).First() == 1;
                    }
                    return typeMatched && emp.Organization == orgId;
                })
                .Select(e => new HR_Employee
                {
                    Name = e.Name,
                    Number = e.Number,
                    Position = e.Position,
                    Sys_User = e.Sys_User,
                    HR_Organization = e.HR_Organization,
                    Organization = e.Organization,
                    Married = e.Married,
                    JobID = e.JobID,
                    HR_JobLevel = e.HR_JobLevel,
                    LevelID = e.LevelID,
                    Education = e.Education,
                    Email = e.Email,
                    EmpType = e.EmpType,
                    EngName = e.EngName,
                    FireDate = e.FireDate,
                    Gender = e.Gender,
                    HireDate = e.HireDate,
                    Address = e.Address,
                    BankAccount = e.BankAccount,
                    Birthday = e.Birthday,
                    Description = e.Description,
                    Hukou = e.Hukou,
                    IDCard = e.IDCard,
                    JiGuan = e.JiGuan,
                    Mobile = e.Mobile,
                    MSN = e.MSN,
                    QQ = e.QQ,
                    Reserved1 = e.Reserved1,
                    Reserved2 = e.Reserved2,
                    Reserved3 = e.Reserved3,
                    Reserved4 = e.Reserved4,
                    SheBaoHao = e.SheBaoHao,
                    ID = e.ID
                });

            // The result is lazy: filtering, the per-row store calls and the copying into new
            // HR_Employee objects all run each time it is enumerated. The copies are not tracked
            // by the context and carry no photo; ReadEmpPhoto reads that column on its own.
            return q;
        }

        /// <summary>
        /// Reads the Photo column directly and returns it as Base64, so bytes 1, 2, 3 become
        /// "AQID". When no row comes back, or the bytes are null or empty, the result is null.
        /// </summary>
        public string ReadEmpPhoto(int empId)
        {
            byte[] buffer = ObjectContext.ExecuteStoreQuery<byte[]>(
                "select Photo from HR_Employee where ID=@id", new SqlParameter("@id", empId)).
                FirstOrDefault();
            if (buffer != null && buffer.Length > 0)
            {
                return Convert.ToBase64String(buffer);
            }
            return null;
        }

        /// <summary>
        /// Matches Number exactly. Nothing here enforces uniqueness, so the query can yield several
        /// rows.
        /// </summary>
        public IQueryable<HR_Employee> GetHR_EmployeeByNumber(string number)
        {
            return ObjectContext.HR_Employee.Where(e => e.Number == number);
        }

        /// <summary>
        /// Matches EngName exactly and, like the number lookup, can yield more than one row.
        /// </summary>
        public IQueryable<HR_Employee> GetHR_EmployeeByEngName(String engName)
        {
            return ObjectContext.HR_Employee.Where(e => e.EngName == engName);
        }

        /// <summary>
        /// Hands the shared context to UserMan.SyncUserAndEmp, which decides what is changed and
        /// whether it is saved.
        /// </summary>
        public void SyncUserAndEmp()
        {
            UserMan.SyncUserAndEmp(ObjectContext);
        }

        /// <summary>
        /// Uses the same tracked-or-detached rule as the message insert: a tracked row becomes
        /// Added, a detached one is added to the set.
        /// </summary>
        public void InsertHR_Employee(HR_Employee hR_Employee)
        {
            if ((hR_Employee.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_Employee, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_Employee.AddObject(hR_Employee);
            }
        }

        public void UpdateHR_Employee(HR_Employee currentHR_Employee)
        {
            // Pairs the client's current employee with the original from the change set before
            // attaching it as modified.
            this.ObjectContext.HR_Employee.AttachAsModified(currentHR_Employee, this.ChangeSet.GetOriginal(currentHR_Employee));
        }

        public void DeleteHR_Employee(HR_Employee hR_Employee)
        {
            if ((hR_Employee.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.HR_Employee.Attach(hR_Employee);
            }
            this.ObjectContext.HR_Employee.DeleteObject(hR_Employee);
        }


        /// <summary>
        /// Loads the related education lookup with each education record for the employee.
        /// </summary>
        public IQueryable<HR_EmpEdu> GetHR_EmpEduByEmpID(int empId)
        {
            return ObjectContext.HR_EmpEdu.Include("AD_Education").Where(e => e.EmpID == empId);
        }

        /// <summary>
        /// Uses the same tracked-or-detached rule for Added as the other inserts.
        /// </summary>
        public void InsertHR_EmpEdu(HR_EmpEdu hR_EmpEdu)
        {
            if ((hR_EmpEdu.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpEdu, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_EmpEdu.AddObject(hR_EmpEdu);
            }
        }

        public void UpdateHR_EmpEdu(HR_EmpEdu currentHR_EmpEdu)
        {
            this.ObjectContext.HR_EmpEdu.AttachAsModified(currentHR_EmpEdu, this.ChangeSet.GetOriginal(currentHR_EmpEdu));
        }

        /// <summary>
        /// Unlike the message, module and employee deletes, a tracked row is moved straight to
        /// Deleted through the state manager. Only a detached row goes through Attach and
        /// DeleteObject.
        /// </summary>
        public void DeleteHR_EmpEdu(HR_EmpEdu hR_EmpEdu)
        {
            if ((hR_EmpEdu.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpEdu, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.HR_EmpEdu.Attach(hR_EmpEdu);
                this.ObjectContext.HR_EmpEdu.DeleteObject(hR_EmpEdu);
            }
        }

        public IQueryable<HR_EmpContract> GetHR_EmpContractByEmpID(int empId)
        {
            return ObjectContext.HR_EmpContract.Where(c => c.EmpID == empId);
        }

        /// <summary>
        /// Uses the same tracked-or-detached rule for Added as the other inserts.
        /// </summary>
        public void InsertHR_EmpContract(HR_EmpContract hR_EmpContract)
        {
            if ((hR_EmpContract.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpContract, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_EmpContract.AddObject(hR_EmpContract);
            }
        }

        public void UpdateHR_EmpContract(HR_EmpContract currentHR_EmpContract)
        {
            this.ObjectContext.HR_EmpContract.AttachAsModified(currentHR_EmpContract, this.ChangeSet.GetOriginal(currentHR_EmpContract));
        }

        /// <summary>
        /// Handles tracked and detached contracts the same way DeleteHR_EmpEdu handles education
        /// rows.
        /// </summary>
        public void DeleteHR_EmpContract(HR_EmpContract hR_EmpContract)
        {
            if ((hR_EmpContract.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpContract, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.HR_EmpContract.Attach(hR_EmpContract);
                this.ObjectContext.HR_EmpContract.DeleteObject(hR_EmpContract);
            }
        }

        /// <summary>
        /// Returns all training rows for the employee, with no related entities loaded and no
        /// ordering.
        /// </summary>
        public IQueryable<HR_EmpTrains> GetHR_EmpTrainsByEmpID(int empId)
        {
            var q = from t in ObjectContext.HR_EmpTrains
                    where t.EmpID == empId
                    select t;

            return q;
        }

        /// <summary>
        /// Uses the same tracked-or-detached rule for Added as the other inserts. The row is
        /// written only when the change set is persisted.
        /// </summary>
        public void InsertHR_EmpTrains(HR_EmpTrains hR_EmpTrains)
        {
            if ((hR_EmpTrains.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpTrains, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_EmpTrains.AddObject(hR_EmpTrains);
            }
        }
    }
}
