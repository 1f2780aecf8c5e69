/*
 * Gives the application one unit of work over the database through a single ObjectContext. It
 * exposes one lazily created ObjectSet per entity type for querying, and one AddTo method per type
 * for queuing inserts. Each of the three constructors picks a connection source, turns on lazy
 * loading and then passes the resulting store connection to CommonHelper.UpdateConnectString, so
 * that call happens before any query can run. The set properties and the AddTo methods name the
 * same entity set strings and feed the context's single change tracker. Nothing reaches the
 * database until SaveChanges is called on the context.
 */
using System.Data.EntityClient;
using System.Data.Objects;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Entity container named "Entities". Every constructor passes that name as the default
    /// container, which lets the short set names given to CreateObjectSet and AddObject resolve
    /// without a container prefix. One instance tracks every entity it loads or adds, so the same
    /// row read twice through one instance yields the same object.
    /// </summary>
    public class Entities : ObjectContext
    {
        /// <summary>
        /// Backing fields for the set properties below, one per entity type. Each starts null and
        /// is assigned on the first read of its property; after that, the same ObjectSet instance
        /// is reused for the life of this context.
        /// </summary>
        private ObjectSet<AD_Education> _AD_Education;
        private ObjectSet<AD_EmpType> _AD_EmpType;
        private ObjectSet<AD_Gender> _AD_Gender;
        private ObjectSet<AD_Married> _AD_Married;
        private ObjectSet<AD_OrganizationType> _AD_OrganizationType;
        private ObjectSet<FM_ActivityPeopleDetail> _FM_ActivityPeopleDetail;
        private ObjectSet<HR_EmpPos> _HR_EmpPos;
        private ObjectSet<HR_Position> _HR_Position;
        private ObjectSet<Sys_RoleGroup> _Sys_RoleGroup;
        private ObjectSet<Sys_RoleOrg> _Sys_RoleOrg;
        private ObjectSet<Sys_SubSystem> _Sys_SubSystem;
        private ObjectSet<Sys_UserGroup> _Sys_UserGroup;
        private ObjectSet<Sys_UserRole> _Sys_UserRole;
        private ObjectSet<Sys_RoleFunc> _Sys_RoleFunc;
        private ObjectSet<FM_FlowPeople> _FM_FlowPeople;
        private ObjectSet<Sys_ProfileGroup> _Sys_ProfileGroup;
        private ObjectSet<FD_ChildTableDDL> _FD_ChildTableDDL;
        private ObjectSet<AM_Attachment> _AM_Attachment;
        private ObjectSet<AM_AttachmentContent> _AM_AttachmentContent;
        private ObjectSet<FM_FlowBiz> _FM_FlowBiz;
        private ObjectSet<Sys_ModuleFunc> _Sys_ModuleFunc;
        private ObjectSet<FM_Delegate> _FM_Delegate;
        private ObjectSet<RM_Report> _RM_Report;
        private ObjectSet<FM_TaskTimeout> _FM_TaskTimeout;
        private ObjectSet<FM_TimeoutHandler> _FM_TimeoutHandler;
        private ObjectSet<Sys_Message> _Sys_Message;
        private ObjectSet<HR_Organization> _HR_Organization;
        private ObjectSet<Sys_Calendar> _Sys_Calendar;
        private ObjectSet<Sys_WorkTime> _Sys_WorkTime;
        private ObjectSet<FM_Lines> _FM_Lines;
        private ObjectSet<Sys_Profile> _Sys_Profile;
        private ObjectSet<AD_JointHearingOperation> _AD_JointHearingOperation;
        private ObjectSet<FM_JointHearingDetail> _FM_JointHearingDetail;
        private ObjectSet<FM_JointHearing> _FM_JointHearing;
        private ObjectSet<Sys_ScheduleTaskOwner> _Sys_ScheduleTaskOwner;
        private ObjectSet<DM_Folder> _DM_Folder;
        private ObjectSet<DM_FolderPermission> _DM_FolderPermission;
        private ObjectSet<AD_FileType> _AD_FileType;
        private ObjectSet<DM_File> _DM_File;
        private ObjectSet<DM_NoticeScope> _DM_NoticeScope;
        private ObjectSet<DM_Notice> _DM_Notice;
        private ObjectSet<AD_Group> _AD_Group;
        private ObjectSet<FM_LineInstance> _FM_LineInstance;
        private ObjectSet<Sys_ChatRecord> _Sys_ChatRecord;
        private ObjectSet<Sys_UserLog> _Sys_UserLog;
        private ObjectSet<FM_3rdPRecord> _FM_3rdPRecord;
        private ObjectSet<FM_ActivityCustomActions> _FM_ActivityCustomActions;
        private ObjectSet<HR_EmpTrains> _HR_EmpTrains;
        private ObjectSet<HR_EmpWorks> _HR_EmpWorks;
        private ObjectSet<HR_EmpEdu> _HR_EmpEdu;
        private ObjectSet<US_Settings> _US_Settings;
        private ObjectSet<OT_QuestionnaireItem> _OT_QuestionnaireItem;
        private ObjectSet<OT_QuestionnaireResult> _OT_QuestionnaireResult;
        private ObjectSet<OT_QuestionnairePeoples> _OT_QuestionnairePeoples;
        private ObjectSet<OT_Questionnaire> _OT_Questionnaire;
        private ObjectSet<FM_IntegerSetting> _FM_IntegerSetting;
        private ObjectSet<FM_IntegerSettingChild> _FM_IntegerSettingChild;
        private ObjectSet<OT_DailyReport> _OT_DailyReport;
        private ObjectSet<OT_WorkReport> _OT_WorkReport;
        private ObjectSet<Sys_Module> _Sys_Module;
        private ObjectSet<RM_FilterItem> _RM_FilterItem;
        private ObjectSet<FM_ActivityInstance> _FM_ActivityInstance;
        private ObjectSet<FM_Flow> _FM_Flow;
        private ObjectSet<HR_EmpContract> _HR_EmpContract;
        private ObjectSet<FD_ContainerVisible> _FD_ContainerVisible;
        private ObjectSet<FD_ControlColumn> _FD_ControlColumn;
        private ObjectSet<FM_ActivityFormContainerVisible> _FM_ActivityFormContainerVisible;
        private ObjectSet<RM_OrderItem> _RM_OrderItem;
        private ObjectSet<RM_ListExFuncs> _RM_ListExFuncs;
        private ObjectSet<RM_ChildList> _RM_ChildList;
        private ObjectSet<Sys_AutoNo> _Sys_AutoNo;
        private ObjectSet<AD_Job> _AD_Job;
        private ObjectSet<HR_JobLevel> _HR_JobLevel;
        private ObjectSet<HR_Employee> _HR_Employee;
        private ObjectSet<FM_ActivityProperty> _FM_ActivityProperty;
        private ObjectSet<Sys_ImportMap> _Sys_ImportMap;
        private ObjectSet<Sys_ScheduleTask> _Sys_ScheduleTask;
        private ObjectSet<Sys_AutoImportData> _Sys_AutoImportData;
        private ObjectSet<FM_ActivityPeople> _FM_ActivityPeople;
        private ObjectSet<Sys_UserLogState> _Sys_UserLogState;
        private ObjectSet<FD_Forms> _FD_Forms;
        private ObjectSet<RM_FieldControl> _RM_FieldControl;
        private ObjectSet<FD_OfficeBinding> _FD_OfficeBinding;
        private ObjectSet<FD_OfficeBindingDetail> _FD_OfficeBindingDetail;
        private ObjectSet<Sys_User> _Sys_User;
        private ObjectSet<FM_ActivityFormControlEditable> _FM_ActivityFormControlEditable;
        private ObjectSet<RM_Columns> _RM_Columns;
        private ObjectSet<RM_List> _RM_List;
        private ObjectSet<Sys_ModuleGroup> _Sys_ModuleGroup;
        private ObjectSet<FM_FlowInstance> _FM_FlowInstance;
        private ObjectSet<Sys_Role> _Sys_Role;
        private ObjectSet<Sys_ScheduleSetting> _Sys_ScheduleSetting;
        private ObjectSet<RM_FilterRole> _RM_FilterRole;
        private ObjectSet<RM_ListFilter> _RM_ListFilter;
        private ObjectSet<Sys_BizSys> _Sys_BizSys;
        private ObjectSet<FM_WaitActivityProp> _FM_WaitActivityProp;
        private ObjectSet<FM_AdapterMapping> _FM_AdapterMapping;
        private ObjectSet<FM_AdapterProp> _FM_AdapterProp;
        private ObjectSet<FM_DBConnection> _FM_DBConnection;
        private ObjectSet<FM_Elements> _FM_Elements;
        /// <summary>
        /// A new entity set needs three matching pieces here: a field, a property whose
        /// CreateObjectSet string equals the model's set name, and an AddTo method using that same
        /// string.
        /// </summary>
        private ObjectSet<FM_WSParam> _FM_WSParam;

        /// <summary>
        /// Runs at the end of every constructor, after the base constructor has built the
        /// connection, so Connection is already set when it is read. It hands the underlying
        /// provider connection, not the EntityConnection wrapper, to
        /// CommonHelper.UpdateConnectString. No query has run yet, so this happens before the
        /// context first opens that connection.
        /// </summary>
        private void OnContextCreated()
        {
            // Connection is typed as DbConnection. The cast to EntityConnection is what exposes
            // StoreConnection, the provider-level connection that carries the database connection
            // string.
            CommonHelper.UpdateConnectString(((EntityConnection)Connection).StoreConnection);
        }

        /// <summary>
        /// Reads the connection string named "Entities" from the application configuration. The
        /// "name=" prefix makes the entity client look the entry up there instead of parsing the
        /// text as a connection string, and a missing entry surfaces as an exception when the name
        /// is resolved.
        /// </summary>
        public Entities()
            : base("name=Entities", "Entities")
        {
            // Navigation properties on entities tracked by this context load their related rows on
            // first access, and each access issues its own query. This only works while the
            // context has not been disposed.
            ContextOptions.LazyLoadingEnabled = true;
            // Each of the three constructors repeats this call after setting the options. A new
            // constructor that leaves it out would build contexts that skip the connection update.
            OnContextCreated();
        }

        /// <summary>
        /// Accepts either a full entity connection string (metadata, provider and provider
        /// connection string parts) or a "name=..." reference to a configuration entry. The
        /// container name stays fixed to "Entities", so the referenced metadata must define that
        /// container.
        /// </summary>
        public Entities(string connectionString)
            : base(connectionString, "Entities")
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Wraps an EntityConnection the caller has already built. The same lazy-loading setting
        /// and connection update apply, and the update receives that connection's StoreConnection.
        /// </summary>
        public Entities(EntityConnection connection)
            : base(connection, "Entities")
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Every set property below follows this pattern: the ?? returns the cached field if it is
        /// set; otherwise it creates the ObjectSet, stores it and returns it. Trace: the first read
        /// of AD_Education finds _AD_Education null, calls CreateObjectSet with "AD_Education" and
        /// stores the result. A second read finds the field non-null and returns that same
        /// instance. Getting the set runs no SQL; queries execute only when the set, or a LINQ
        /// query over it, is enumerated.
        /// </summary>
        public ObjectSet<AD_Education> AD_Education
        {
            // The string must equal the entity set name in the "Entities" container. A mismatch is
            // not caught at compile time; it throws on the first read of this property, not when
            // the context is constructed.
            get { return _AD_Education ?? (_AD_Education = CreateObjectSet<AD_Education>("AD_Education")); }
        }

        public ObjectSet<AD_EmpType> AD_EmpType
        {
            get { return _AD_EmpType ?? (_AD_EmpType = CreateObjectSet<AD_EmpType>("AD_EmpType")); }
        }

        public ObjectSet<AD_Gender> AD_Gender
        {
            get { return _AD_Gender ?? (_AD_Gender = CreateObjectSet<AD_Gender>("AD_Gender")); }
        }

        public ObjectSet<AD_Married> AD_Married
        {
            get { return _AD_Married ?? (_AD_Married = CreateObjectSet<AD_Married>("AD_Married")); }
        }

        public ObjectSet<AD_OrganizationType> AD_OrganizationType
        {
            get { return _AD_OrganizationType ?? (_AD_OrganizationType = CreateObjectSet<AD_OrganizationType>("AD_OrganizationType")); }
        }

        public ObjectSet<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail
        {
            // LINQ over this set is translated to SQL. Methods the provider cannot translate throw
            // NotSupportedException when the query is enumerated, not when it is composed.
            get { return _FM_ActivityPeopleDetail ?? (_FM_ActivityPeopleDetail = CreateObjectSet<FM_ActivityPeopleDetail>("FM_ActivityPeopleDetail")); }
        }

        public ObjectSet<HR_EmpPos> HR_EmpPos
        {
            get { return _HR_EmpPos ?? (_HR_EmpPos = CreateObjectSet<HR_EmpPos>("HR_EmpPos")); }
        }

        public ObjectSet<HR_Position> HR_Position
        {
            get { return _HR_Position ?? (_HR_Position = CreateObjectSet<HR_Position>("HR_Position")); }
        }

        public ObjectSet<Sys_RoleGroup> Sys_RoleGroup
        {
            get { return _Sys_RoleGroup ?? (_Sys_RoleGroup = CreateObjectSet<Sys_RoleGroup>("Sys_RoleGroup")); }
        }

        public ObjectSet<Sys_RoleOrg> Sys_RoleOrg
        {
            get { return _Sys_RoleOrg ?? (_Sys_RoleOrg = CreateObjectSet<Sys_RoleOrg>("Sys_RoleOrg")); }
        }

        public ObjectSet<Sys_SubSystem> Sys_SubSystem
        {
            get { return _Sys_SubSystem ?? (_Sys_SubSystem = CreateObjectSet<Sys_SubSystem>("Sys_SubSystem")); }
        }

        public ObjectSet<Sys_UserGroup> Sys_UserGroup
        {
            get { return _Sys_UserGroup ?? (_Sys_UserGroup = CreateObjectSet<Sys_UserGroup>("Sys_UserGroup")); }
        }

        public ObjectSet<Sys_UserRole> Sys_UserRole
        {
            // Queries through this set use the default AppendOnly merge option. Re-reading a row
            // this context already tracks therefore returns the tracked object with its current
            // values kept. Setting a query's MergeOption to OverwriteChanges replaces them with
            // database values instead.
            get { return _Sys_UserRole ?? (_Sys_UserRole = CreateObjectSet<Sys_UserRole>("Sys_UserRole")); }
        }

        public ObjectSet<Sys_RoleFunc> Sys_RoleFunc
        {
            get { return _Sys_RoleFunc ?? (_Sys_RoleFunc = CreateObjectSet<Sys_RoleFunc>("Sys_RoleFunc")); }
        }

        public ObjectSet<FM_FlowPeople> FM_FlowPeople
        {
            get { return _FM_FlowPeople ?? (_FM_FlowPeople = CreateObjectSet<FM_FlowPeople>("FM_FlowPeople")); }
        }

        public ObjectSet<Sys_ProfileGroup> Sys_ProfileGroup
        {
            get { return _Sys_ProfileGroup ?? (_Sys_ProfileGroup = CreateObjectSet<Sys_ProfileGroup>("Sys_ProfileGroup")); }
        }

        public ObjectSet<FD_ChildTableDDL> FD_ChildTableDDL
        {
            get { return _FD_ChildTableDDL ?? (_FD_ChildTableDDL = CreateObjectSet<FD_ChildTableDDL>("FD_ChildTableDDL")); }
        }

        public ObjectSet<AM_Attachment> AM_Attachment
        {
            get { return _AM_Attachment ?? (_AM_Attachment = CreateObjectSet<AM_Attachment>("AM_Attachment")); }
        }

        public ObjectSet<AM_AttachmentContent> AM_AttachmentContent
        {
            // Reading whole entities from this set materializes every mapped column. A Select
            // projection to an anonymous type reads only the chosen columns, and those results are
            // not tracked by the context.
            get { return _AM_AttachmentContent ?? (_AM_AttachmentContent = CreateObjectSet<AM_AttachmentContent>("AM_AttachmentContent")); }
        }

        public ObjectSet<FM_FlowBiz> FM_FlowBiz
        {
            get { return _FM_FlowBiz ?? (_FM_FlowBiz = CreateObjectSet<FM_FlowBiz>("FM_FlowBiz")); }
        }

        public ObjectSet<Sys_ModuleFunc> Sys_ModuleFunc
        {
            get { return _Sys_ModuleFunc ?? (_Sys_ModuleFunc = CreateObjectSet<Sys_ModuleFunc>("Sys_ModuleFunc")); }
        }

        public ObjectSet<FM_Delegate> FM_Delegate
        {
            get { return _FM_Delegate ?? (_FM_Delegate = CreateObjectSet<FM_Delegate>("FM_Delegate")); }
        }

        public ObjectSet<RM_Report> RM_Report
        {
            get { return _RM_Report ?? (_RM_Report = CreateObjectSet<RM_Report>("RM_Report")); }
        }

        public ObjectSet<FM_TaskTimeout> FM_TaskTimeout
        {
            get { return _FM_TaskTimeout ?? (_FM_TaskTimeout = CreateObjectSet<FM_TaskTimeout>("FM_TaskTimeout")); }
        }

        public ObjectSet<FM_TimeoutHandler> FM_TimeoutHandler
        {
            get { return _FM_TimeoutHandler ?? (_FM_TimeoutHandler = CreateObjectSet<FM_TimeoutHandler>("FM_TimeoutHandler")); }
        }

        public ObjectSet<Sys_Message> Sys_Message
        {
            get { return _Sys_Message ?? (_Sys_Message = CreateObjectSet<Sys_Message>("Sys_Message")); }
        }

        public ObjectSet<HR_Organization> HR_Organization
        {
            // Because each set is created only on first read, a context that touches a few sets
            // creates only those ObjectSet instances.
            get { return _HR_Organization ?? (_HR_Organization = CreateObjectSet<HR_Organization>("HR_Organization")); }
        }

        public ObjectSet<Sys_Calendar> Sys_Calendar
        {
            get { return _Sys_Calendar ?? (_Sys_Calendar = CreateObjectSet<Sys_Calendar>("Sys_Calendar")); }
        }

        public ObjectSet<Sys_WorkTime> Sys_WorkTime
        {
            get { return _Sys_WorkTime ?? (_Sys_WorkTime = CreateObjectSet<Sys_WorkTime>("Sys_WorkTime")); }
        }

        public ObjectSet<FM_Lines> FM_Lines
        {
            get { return _FM_Lines ?? (_FM_Lines = CreateObjectSet<FM_Lines>("FM_Lines")); }
        }

        public ObjectSet<Sys_Profile> Sys_Profile
        {
            get { return _Sys_Profile ?? (_Sys_Profile = CreateObjectSet<Sys_Profile>("Sys_Profile")); }
        }

        public ObjectSet<AD_JointHearingOperation> AD_JointHearingOperation
        {
            get { return _AD_JointHearingOperation ?? (_AD_JointHearingOperation = CreateObjectSet<AD_JointHearingOperation>("AD_JointHearingOperation")); }
        }

        public ObjectSet<FM_JointHearingDetail> FM_JointHearingDetail
        {
            // Entities read from this set and from FM_JointHearing through the same context share
            // one change tracker. Changes to both are saved together, in one transaction, by a
            // single SaveChanges call.
            get { return _FM_JointHearingDetail ?? (_FM_JointHearingDetail = CreateObjectSet<FM_JointHearingDetail>("FM_JointHearingDetail")); }
        }

        public ObjectSet<FM_JointHearing> FM_JointHearing
        {
            get { return _FM_JointHearing ?? (_FM_JointHearing = CreateObjectSet<FM_JointHearing>("FM_JointHearing")); }
        }

        public ObjectSet<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner
        {
            get { return _Sys_ScheduleTaskOwner ?? (_Sys_ScheduleTaskOwner = CreateObjectSet<Sys_ScheduleTaskOwner>("Sys_ScheduleTaskOwner")); }
        }

        public ObjectSet<DM_Folder> DM_Folder
        {
            get { return _DM_Folder ?? (_DM_Folder = CreateObjectSet<DM_Folder>("DM_Folder")); }
        }

        public ObjectSet<DM_FolderPermission> DM_FolderPermission
        {
            get { return _DM_FolderPermission ?? (_DM_FolderPermission = CreateObjectSet<DM_FolderPermission>("DM_FolderPermission")); }
        }

        public ObjectSet<AD_FileType> AD_FileType
        {
            get { return _AD_FileType ?? (_AD_FileType = CreateObjectSet<AD_FileType>("AD_FileType")); }
        }

        public ObjectSet<DM_File> DM_File
        {
            get { return _DM_File ?? (_DM_File = CreateObjectSet<DM_File>("DM_File")); }
        }

        public ObjectSet<DM_NoticeScope> DM_NoticeScope
        {
            get { return _DM_NoticeScope ?? (_DM_NoticeScope = CreateObjectSet<DM_NoticeScope>("DM_NoticeScope")); }
        }

        public ObjectSet<DM_Notice> DM_Notice
        {
            get { return _DM_Notice ?? (_DM_Notice = CreateObjectSet<DM_Notice>("DM_Notice")); }
        }

        public ObjectSet<AD_Group> AD_Group
        {
            get { return _AD_Group ?? (_AD_Group = CreateObjectSet<AD_Group>("AD_Group")); }
        }

        public ObjectSet<FM_LineInstance> FM_LineInstance
        {
            get { return _FM_LineInstance ?? (_FM_LineInstance = CreateObjectSet<FM_LineInstance>("FM_LineInstance")); }
        }

        public ObjectSet<Sys_ChatRecord> Sys_ChatRecord
        {
            get { return _Sys_ChatRecord ?? (_Sys_ChatRecord = CreateObjectSet<Sys_ChatRecord>("Sys_ChatRecord")); }
        }

        public ObjectSet<Sys_UserLog> Sys_UserLog
        {
            // Every entity returned through this set is tracked by default. For large read-only
            // results, setting the query's MergeOption to NoTracking keeps the context from
            // holding on to them.
            get { return _Sys_UserLog ?? (_Sys_UserLog = CreateObjectSet<Sys_UserLog>("Sys_UserLog")); }
        }

        public ObjectSet<FM_3rdPRecord> FM_3rdPRecord
        {
            get { return _FM_3rdPRecord ?? (_FM_3rdPRecord = CreateObjectSet<FM_3rdPRecord>("FM_3rdPRecord")); }
        }

        public ObjectSet<FM_ActivityCustomActions> FM_ActivityCustomActions
        {
            get { return _FM_ActivityCustomActions ?? (_FM_ActivityCustomActions = CreateObjectSet<FM_ActivityCustomActions>("FM_ActivityCustomActions")); }
        }

        public ObjectSet<HR_EmpTrains> HR_EmpTrains
        {
            get { return _HR_EmpTrains ?? (_HR_EmpTrains = CreateObjectSet<HR_EmpTrains>("HR_EmpTrains")); }
        }

        public ObjectSet<HR_EmpWorks> HR_EmpWorks
        {
            get { return _HR_EmpWorks ?? (_HR_EmpWorks = CreateObjectSet<HR_EmpWorks>("HR_EmpWorks")); }
        }

        public ObjectSet<HR_EmpEdu> HR_EmpEdu
        {
            get { return _HR_EmpEdu ?? (_HR_EmpEdu = CreateObjectSet<HR_EmpEdu>("HR_EmpEdu")); }
        }

        public ObjectSet<US_Settings> US_Settings
        {
            get { return _US_Settings ?? (_US_Settings = CreateObjectSet<US_Settings>("US_Settings")); }
        }

        public ObjectSet<OT_QuestionnaireItem> OT_QuestionnaireItem
        {
            get { return _OT_QuestionnaireItem ?? (_OT_QuestionnaireItem = CreateObjectSet<OT_QuestionnaireItem>("OT_QuestionnaireItem")); }
        }

        public ObjectSet<OT_QuestionnaireResult> OT_QuestionnaireResult
        {
            get { return _OT_QuestionnaireResult ?? (_OT_QuestionnaireResult = CreateObjectSet<OT_QuestionnaireResult>("OT_QuestionnaireResult")); }
        }

        public ObjectSet<OT_QuestionnairePeoples> OT_QuestionnairePeoples
        {
            get { return _OT_QuestionnairePeoples ?? (_OT_QuestionnairePeoples = CreateObjectSet<OT_QuestionnairePeoples>("OT_QuestionnairePeoples")); }
        }

        public ObjectSet<OT_Questionnaire> OT_Questionnaire
        {
            get { return _OT_Questionnaire ?? (_OT_Questionnaire = CreateObjectSet<OT_Questionnaire>("OT_Questionnaire")); }
        }

        public ObjectSet<FM_IntegerSetting> FM_IntegerSetting
        {
            get { return _FM_IntegerSetting ?? (_FM_IntegerSetting = CreateObjectSet<FM_IntegerSetting>("FM_IntegerSetting")); }
        }

        public ObjectSet<FM_IntegerSettingChild> FM_IntegerSettingChild
        {
            // The returned set is bound to this context, and enumerating it after the context is
            // disposed throws ObjectDisposedException.
            get { return _FM_IntegerSettingChild ?? (_FM_IntegerSettingChild = CreateObjectSet<FM_IntegerSettingChild>("FM_IntegerSettingChild")); }
        }

        public ObjectSet<OT_DailyReport> OT_DailyReport
        {
            get { return _OT_DailyReport ?? (_OT_DailyReport = CreateObjectSet<OT_DailyReport>("OT_DailyReport")); }
        }

        public ObjectSet<OT_WorkReport> OT_WorkReport
        {
            get { return _OT_WorkReport ?? (_OT_WorkReport = CreateObjectSet<OT_WorkReport>("OT_WorkReport")); }
        }

        public ObjectSet<Sys_Module> Sys_Module
        {
            get { return _Sys_Module ?? (_Sys_Module = CreateObjectSet<Sys_Module>("Sys_Module")); }
        }

        public ObjectSet<RM_FilterItem> RM_FilterItem
        {
            get { return _RM_FilterItem ?? (_RM_FilterItem = CreateObjectSet<RM_FilterItem>("RM_FilterItem")); }
        }

        public ObjectSet<FM_ActivityInstance> FM_ActivityInstance
        {
            // With lazy loading on, touching a navigation property on each of many rows from this
            // set issues one extra query per row. Include on the query loads the related rows up
            // front in the same query.
            get { return _FM_ActivityInstance ?? (_FM_ActivityInstance = CreateObjectSet<FM_ActivityInstance>("FM_ActivityInstance")); }
        }

        public ObjectSet<FM_Flow> FM_Flow
        {
            get { return _FM_Flow ?? (_FM_Flow = CreateObjectSet<FM_Flow>("FM_Flow")); }
        }

        public ObjectSet<HR_EmpContract> HR_EmpContract
        {
            get { return _HR_EmpContract ?? (_HR_EmpContract = CreateObjectSet<HR_EmpContract>("HR_EmpContract")); }
        }

        public ObjectSet<FD_ContainerVisible> FD_ContainerVisible
        {
            get { return _FD_ContainerVisible ?? (_FD_ContainerVisible = CreateObjectSet<FD_ContainerVisible>("FD_ContainerVisible")); }
        }

        public ObjectSet<FD_ControlColumn> FD_ControlColumn
        {
            get { return _FD_ControlColumn ?? (_FD_ControlColumn = CreateObjectSet<FD_ControlColumn>("FD_ControlColumn")); }
        }

        public ObjectSet<FM_ActivityFormContainerVisible> FM_ActivityFormContainerVisible
        {
            get { return _FM_ActivityFormContainerVisible ?? (_FM_ActivityFormContainerVisible = CreateObjectSet<FM_ActivityFormContainerVisible>("FM_ActivityFormContainerVisible")); }
        }

        public ObjectSet<RM_OrderItem> RM_OrderItem
        {
            get { return _RM_OrderItem ?? (_RM_OrderItem = CreateObjectSet<RM_OrderItem>("RM_OrderItem")); }
        }

        public ObjectSet<RM_ListExFuncs> RM_ListExFuncs
        {
            get { return _RM_ListExFuncs ?? (_RM_ListExFuncs = CreateObjectSet<RM_ListExFuncs>("RM_ListExFuncs")); }
        }

        public ObjectSet<RM_ChildList> RM_ChildList
        {
            get { return _RM_ChildList ?? (_RM_ChildList = CreateObjectSet<RM_ChildList>("RM_ChildList")); }
        }

        public ObjectSet<Sys_AutoNo> Sys_AutoNo
        {
            get { return _Sys_AutoNo ?? (_Sys_AutoNo = CreateObjectSet<Sys_AutoNo>("Sys_AutoNo")); }
        }

        public ObjectSet<AD_Job> AD_Job
        {
            get { return _AD_Job ?? (_AD_Job = CreateObjectSet<AD_Job>("AD_Job")); }
        }

        public ObjectSet<HR_JobLevel> HR_JobLevel
        {
            get { return _HR_JobLevel ?? (_HR_JobLevel = CreateObjectSet<HR_JobLevel>("HR_JobLevel")); }
        }

        public ObjectSet<HR_Employee> HR_Employee
        {
            // The cached set lives in this instance only. A new Entities instance starts with all
            // fields null again, so nothing here is shared between contexts.
            get { return _HR_Employee ?? (_HR_Employee = CreateObjectSet<HR_Employee>("HR_Employee")); }
        }

        public ObjectSet<FM_ActivityProperty> FM_ActivityProperty
        {
            get { return _FM_ActivityProperty ?? (_FM_ActivityProperty = CreateObjectSet<FM_ActivityProperty>("FM_ActivityProperty")); }
        }

        public ObjectSet<Sys_ImportMap> Sys_ImportMap
        {
            get { return _Sys_ImportMap ?? (_Sys_ImportMap = CreateObjectSet<Sys_ImportMap>("Sys_ImportMap")); }
        }

        public ObjectSet<Sys_ScheduleTask> Sys_ScheduleTask
        {
            get { return _Sys_ScheduleTask ?? (_Sys_ScheduleTask = CreateObjectSet<Sys_ScheduleTask>("Sys_ScheduleTask")); }
        }

        public ObjectSet<Sys_AutoImportData> Sys_AutoImportData
        {
            get { return _Sys_AutoImportData ?? (_Sys_AutoImportData = CreateObjectSet<Sys_AutoImportData>("Sys_AutoImportData")); }
        }

        public ObjectSet<FM_ActivityPeople> FM_ActivityPeople
        {
            get { return _FM_ActivityPeople ?? (_FM_ActivityPeople = CreateObjectSet<FM_ActivityPeople>("FM_ActivityPeople")); }
        }

        public ObjectSet<Sys_UserLogState> Sys_UserLogState
        {
            get { return _Sys_UserLogState ?? (_Sys_UserLogState = CreateObjectSet<Sys_UserLogState>("Sys_UserLogState")); }
        }

        public ObjectSet<FD_Forms> FD_Forms
        {
            get { return _FD_Forms ?? (_FD_Forms = CreateObjectSet<FD_Forms>("FD_Forms")); }
        }

        public ObjectSet<RM_FieldControl> RM_FieldControl
        {
            get { return _RM_FieldControl ?? (_RM_FieldControl = CreateObjectSet<RM_FieldControl>("RM_FieldControl")); }
        }

        public ObjectSet<FD_OfficeBinding> FD_OfficeBinding
        {
            get { return _FD_OfficeBinding ?? (_FD_OfficeBinding = CreateObjectSet<FD_OfficeBinding>("FD_OfficeBinding")); }
        }

        public ObjectSet<FD_OfficeBindingDetail> FD_OfficeBindingDetail
        {
            get { return _FD_OfficeBindingDetail ?? (_FD_OfficeBindingDetail = CreateObjectSet<FD_OfficeBindingDetail>("FD_OfficeBindingDetail")); }
        }

        public ObjectSet<Sys_User> Sys_User
        {
            // Query results come from the database at enumeration time, merged with this context's
            // tracked state. Entities added with AddToSys_User but not yet saved are not returned
            // by a query against this set.
            get { return _Sys_User ?? (_Sys_User = CreateObjectSet<Sys_User>("Sys_User")); }
        }

        public ObjectSet<FM_ActivityFormControlEditable> FM_ActivityFormControlEditable
        {
            get { return _FM_ActivityFormControlEditable ?? (_FM_ActivityFormControlEditable = CreateObjectSet<FM_ActivityFormControlEditable>("FM_ActivityFormControlEditable")); }
        }

        public ObjectSet<RM_Columns> RM_Columns
        {
            get { return _RM_Columns ?? (_RM_Columns = CreateObjectSet<RM_Columns>("RM_Columns")); }
        }

        public ObjectSet<RM_List> RM_List
        {
            get { return _RM_List ?? (_RM_List = CreateObjectSet<RM_List>("RM_List")); }
        }

        public ObjectSet<Sys_ModuleGroup> Sys_ModuleGroup
        {
            get { return _Sys_ModuleGroup ?? (_Sys_ModuleGroup = CreateObjectSet<Sys_ModuleGroup>("Sys_ModuleGroup")); }
        }

        public ObjectSet<FM_FlowInstance> FM_FlowInstance
        {
            get { return _FM_FlowInstance ?? (_FM_FlowInstance = CreateObjectSet<FM_FlowInstance>("FM_FlowInstance")); }
        }

        public ObjectSet<Sys_Role> Sys_Role
        {
            // Removing a row goes through DeleteObject on this set or on the context. The entity
            // becomes Deleted, and the DELETE runs at SaveChanges.
            get { return _Sys_Role ?? (_Sys_Role = CreateObjectSet<Sys_Role>("Sys_Role")); }
        }

        public ObjectSet<Sys_ScheduleSetting> Sys_ScheduleSetting
        {
            get { return _Sys_ScheduleSetting ?? (_Sys_ScheduleSetting = CreateObjectSet<Sys_ScheduleSetting>("Sys_ScheduleSetting")); }
        }

        public ObjectSet<RM_FilterRole> RM_FilterRole
        {
            get { return _RM_FilterRole ?? (_RM_FilterRole = CreateObjectSet<RM_FilterRole>("RM_FilterRole")); }
        }

        public ObjectSet<RM_ListFilter> RM_ListFilter
        {
            get { return _RM_ListFilter ?? (_RM_ListFilter = CreateObjectSet<RM_ListFilter>("RM_ListFilter")); }
        }

        public ObjectSet<Sys_BizSys> Sys_BizSys
        {
            get { return _Sys_BizSys ?? (_Sys_BizSys = CreateObjectSet<Sys_BizSys>("Sys_BizSys")); }
        }

        public ObjectSet<FM_WaitActivityProp> FM_WaitActivityProp
        {
            get { return _FM_WaitActivityProp ?? (_FM_WaitActivityProp = CreateObjectSet<FM_WaitActivityProp>("FM_WaitActivityProp")); }
        }

        public ObjectSet<FM_AdapterMapping> FM_AdapterMapping
        {
            get { return _FM_AdapterMapping ?? (_FM_AdapterMapping = CreateObjectSet<FM_AdapterMapping>("FM_AdapterMapping")); }
        }

        public ObjectSet<FM_AdapterProp> FM_AdapterProp
        {
            get { return _FM_AdapterProp ?? (_FM_AdapterProp = CreateObjectSet<FM_AdapterProp>("FM_AdapterProp")); }
        }

        public ObjectSet<FM_DBConnection> FM_DBConnection
        {
            get { return _FM_DBConnection ?? (_FM_DBConnection = CreateObjectSet<FM_DBConnection>("FM_DBConnection")); }
        }

        public ObjectSet<FM_Elements> FM_Elements
        {
            get { return _FM_Elements ?? (_FM_Elements = CreateObjectSet<FM_Elements>("FM_Elements")); }
        }

        public ObjectSet<FM_WSParam> FM_WSParam
        {
            // Like every other set property, this one depends only on the container name and the
            // entity set string, not on which constructor built the context.
            get { return _FM_WSParam ?? (_FM_WSParam = CreateObjectSet<FM_WSParam>("FM_WSParam")); }
        }

        /// <summary>
        /// Every AddTo method follows this pattern: AddObject puts the entity into the named set in
        /// the Added state, so a later SaveChanges issues an INSERT for it. Nothing is written
        /// before SaveChanges, and store-generated key values are filled in only after that save
        /// succeeds. Calling AddObject on the AD_Education property has the same effect.
        /// </summary>
        public void AddToAD_Education(AD_Education aD_Education) { AddObject("AD_Education", aD_Education); }

        public void AddToAD_EmpType(AD_EmpType aD_EmpType) { AddObject("AD_EmpType", aD_EmpType); }

        public void AddToAD_Gender(AD_Gender aD_Gender) { AddObject("AD_Gender", aD_Gender); }

        public void AddToAD_Married(AD_Married aD_Married) { AddObject("AD_Married", aD_Married); }

        public void AddToAD_OrganizationType(AD_OrganizationType aD_OrganizationType) { AddObject("AD_OrganizationType", aD_OrganizationType); }

        public void AddToFM_ActivityPeopleDetail(FM_ActivityPeopleDetail fM_ActivityPeopleDetail) { AddObject("FM_ActivityPeopleDetail", fM_ActivityPeopleDetail); }

        /// <summary>
        /// AddObject rejects a null entity with an ArgumentNullException.
        /// </summary>
        public void AddToHR_EmpPos(HR_EmpPos hR_EmpPos) { AddObject("HR_EmpPos", hR_EmpPos); }

        public void AddToHR_Position(HR_Position hR_Position) { AddObject("HR_Position", hR_Position); }

        public void AddToSys_RoleGroup(Sys_RoleGroup sys_RoleGroup) { AddObject("Sys_RoleGroup", sys_RoleGroup); }

        public void AddToSys_RoleOrg(Sys_RoleOrg sys_RoleOrg) { AddObject("Sys_RoleOrg", sys_RoleOrg); }

        public void AddToSys_SubSystem(Sys_SubSystem sys_SubSystem) { AddObject("Sys_SubSystem", sys_SubSystem); }

        public void AddToSys_UserGroup(Sys_UserGroup sys_UserGroup) { AddObject("Sys_UserGroup", sys_UserGroup); }

        public void AddToSys_UserRole(Sys_UserRole sys_UserRole) { AddObject("Sys_UserRole", sys_UserRole); }

        public void AddToSys_RoleFunc(Sys_RoleFunc sys_RoleFunc) { AddObject("Sys_RoleFunc", sys_RoleFunc); }

        public void AddToFM_FlowPeople(FM_FlowPeople fM_FlowPeople) { AddObject("FM_FlowPeople", fM_FlowPeople); }

        public void AddToSys_ProfileGroup(Sys_ProfileGroup sys_ProfileGroup) { AddObject("Sys_ProfileGroup", sys_ProfileGroup); }

        public void AddToFD_ChildTableDDL(FD_ChildTableDDL fD_ChildTableDDL) { AddObject("FD_ChildTableDDL", fD_ChildTableDDL); }

        public void AddToAM_Attachment(AM_Attachment aM_Attachment) { AddObject("AM_Attachment", aM_Attachment); }

        public void AddToAM_AttachmentContent(AM_AttachmentContent aM_AttachmentContent) { AddObject("AM_AttachmentContent", aM_AttachmentContent); }

        public void AddToFM_FlowBiz(FM_FlowBiz fM_FlowBiz) { AddObject("FM_FlowBiz", fM_FlowBiz); }

        public void AddToSys_ModuleFunc(Sys_ModuleFunc sys_ModuleFunc) { AddObject("Sys_ModuleFunc", sys_ModuleFunc); }

        public void AddToFM_Delegate(FM_Delegate fM_Delegate) { AddObject("FM_Delegate", fM_Delegate); }

        public void AddToRM_Report(RM_Report rM_Report) { AddObject("RM_Report", rM_Report); }

        public void AddToFM_TaskTimeout(FM_TaskTimeout fM_TaskTimeout) { AddObject("FM_TaskTimeout", fM_TaskTimeout); }

        public void AddToFM_TimeoutHandler(FM_TimeoutHandler fM_TimeoutHandler) { AddObject("FM_TimeoutHandler", fM_TimeoutHandler); }

        public void AddToSys_Message(Sys_Message sys_Message) { AddObject("Sys_Message", sys_Message); }

        /// <summary>
        /// AddObject also puts into the Added state any related objects, reachable through
        /// navigation properties, that this context is not yet tracking. Adding one entity with new
        /// related objects therefore queues inserts for all of them.
        /// </summary>
        public void AddToHR_Organization(HR_Organization hR_Organization) { AddObject("HR_Organization", hR_Organization); }

        public void AddToSys_Calendar(Sys_Calendar sys_Calendar) { AddObject("Sys_Calendar", sys_Calendar); }

        public void AddToSys_WorkTime(Sys_WorkTime sys_WorkTime) { AddObject("Sys_WorkTime", sys_WorkTime); }

        public void AddToFM_Lines(FM_Lines fM_Lines) { AddObject("FM_Lines", fM_Lines); }

        public void AddToSys_Profile(Sys_Profile sys_Profile) { AddObject("Sys_Profile", sys_Profile); }

        /// <summary>
        /// Adding through the context or through the matching set property ends in the same
        /// change-tracker entry, so tracking and saving behave identically.
        /// </summary>
        public void AddToAD_JointHearingOperation(AD_JointHearingOperation aD_JointHearingOperation) { AddObject("AD_JointHearingOperation", aD_JointHearingOperation); }

        public void AddToFM_JointHearingDetail(FM_JointHearingDetail fM_JointHearingDetail) { AddObject("FM_JointHearingDetail", fM_JointHearingDetail); }

        public void AddToFM_JointHearing(FM_JointHearing fM_JointHearing) { AddObject("FM_JointHearing", fM_JointHearing); }

        public void AddToSys_ScheduleTaskOwner(Sys_ScheduleTaskOwner sys_ScheduleTaskOwner) { AddObject("Sys_ScheduleTaskOwner", sys_ScheduleTaskOwner); }

        public void AddToDM_Folder(DM_Folder dM_Folder) { AddObject("DM_Folder", dM_Folder); }

        public void AddToDM_FolderPermission(DM_FolderPermission dM_FolderPermission) { AddObject("DM_FolderPermission", dM_FolderPermission); }

        public void AddToAD_FileType(AD_FileType aD_FileType) { AddObject("AD_FileType", aD_FileType); }

        public void AddToDM_File(DM_File dM_File) { AddObject("DM_File", dM_File); }

        public void AddToDM_NoticeScope(DM_NoticeScope dM_NoticeScope) { AddObject("DM_NoticeScope", dM_NoticeScope); }

        public void AddToDM_Notice(DM_Notice dM_Notice) { AddObject("DM_Notice", dM_Notice); }

        public void AddToAD_Group(AD_Group aD_Group) { AddObject("AD_Group", aD_Group); }

        public void AddToFM_LineInstance(FM_LineInstance fM_LineInstance) { AddObject("FM_LineInstance", fM_LineInstance); }

        public void AddToSys_ChatRecord(Sys_ChatRecord sys_ChatRecord) { AddObject("Sys_ChatRecord", sys_ChatRecord); }

        public void AddToSys_UserLog(Sys_UserLog sys_UserLog) { AddObject("Sys_UserLog", sys_UserLog); }

        /// <summary>
        /// An entity already tracked by another context instance cannot be added here; AddObject
        /// throws InvalidOperationException. The entity must first be detached from the other
        /// context.
        /// </summary>
        public void AddToFM_3rdPRecord(FM_3rdPRecord fM_3rdPRecord) { AddObject("FM_3rdPRecord", fM_3rdPRecord); }

        public void AddToFM_ActivityCustomActions(FM_ActivityCustomActions fM_ActivityCustomActions) { AddObject("FM_ActivityCustomActions", fM_ActivityCustomActions); }

        public void AddToHR_EmpTrains(HR_EmpTrains hR_EmpTrains) { AddObject("HR_EmpTrains", hR_EmpTrains); }

        public void AddToHR_EmpWorks(HR_EmpWorks hR_EmpWorks) { AddObject("HR_EmpWorks", hR_EmpWorks); }

        public void AddToHR_EmpEdu(HR_EmpEdu hR_EmpEdu) { AddObject("HR_EmpEdu", hR_EmpEdu); }

        public void AddToUS_Settings(US_Settings uS_Settings) { AddObject("US_Settings", uS_Settings); }

        public void AddToOT_QuestionnaireItem(OT_QuestionnaireItem oT_QuestionnaireItem) { AddObject("OT_QuestionnaireItem", oT_QuestionnaireItem); }

        public void AddToOT_QuestionnaireResult(OT_QuestionnaireResult oT_QuestionnaireResult) { AddObject("OT_QuestionnaireResult", oT_QuestionnaireResult); }

        public void AddToOT_QuestionnairePeoples(OT_QuestionnairePeoples oT_QuestionnairePeoples) { AddObject("OT_QuestionnairePeoples", oT_QuestionnairePeoples); }

        public void AddToOT_Questionnaire(OT_Questionnaire oT_Questionnaire) { AddObject("OT_Questionnaire", oT_Questionnaire); }

        public void AddToFM_IntegerSetting(FM_IntegerSetting fM_IntegerSetting) { AddObject("FM_IntegerSetting", fM_IntegerSetting); }

        public void AddToFM_IntegerSettingChild(FM_IntegerSettingChild fM_IntegerSettingChild) { AddObject("FM_IntegerSettingChild", fM_IntegerSettingChild); }

        public void AddToOT_DailyReport(OT_DailyReport oT_DailyReport) { AddObject("OT_DailyReport", oT_DailyReport); }

        public void AddToOT_WorkReport(OT_WorkReport oT_WorkReport) { AddObject("OT_WorkReport", oT_WorkReport); }

        public void AddToSys_Module(Sys_Module sys_Module) { AddObject("Sys_Module", sys_Module); }

        public void AddToRM_FilterItem(RM_FilterItem rM_FilterItem) { AddObject("RM_FilterItem", rM_FilterItem); }

        public void AddToFM_ActivityInstance(FM_ActivityInstance fM_ActivityInstance) { AddObject("FM_ActivityInstance", fM_ActivityInstance); }

        /// <summary>
        /// Until SaveChanges the added entity carries a temporary EntityKey. Code that needs the
        /// real key value must read it after the save.
        /// </summary>
        public void AddToFM_Flow(FM_Flow fM_Flow) { AddObject("FM_Flow", fM_Flow); }

        public void AddToHR_EmpContract(HR_EmpContract hR_EmpContract) { AddObject("HR_EmpContract", hR_EmpContract); }

        public void AddToFD_ContainerVisible(FD_ContainerVisible fD_ContainerVisible) { AddObject("FD_ContainerVisible", fD_ContainerVisible); }

        public void AddToFD_ControlColumn(FD_ControlColumn fD_ControlColumn) { AddObject("FD_ControlColumn", fD_ControlColumn); }

        public void AddToFM_ActivityFormContainerVisible(FM_ActivityFormContainerVisible fM_ActivityFormContainerVisible) { AddObject("FM_ActivityFormContainerVisible", fM_ActivityFormContainerVisible); }

        public void AddToRM_OrderItem(RM_OrderItem rM_OrderItem) { AddObject("RM_OrderItem", rM_OrderItem); }

        public void AddToRM_ListExFuncs(RM_ListExFuncs rM_ListExFuncs) { AddObject("RM_ListExFuncs", rM_ListExFuncs); }

        public void AddToRM_ChildList(RM_ChildList rM_ChildList) { AddObject("RM_ChildList", rM_ChildList); }

        public void AddToSys_AutoNo(Sys_AutoNo sys_AutoNo) { AddObject("Sys_AutoNo", sys_AutoNo); }

        public void AddToAD_Job(AD_Job aD_Job) { AddObject("AD_Job", aD_Job); }

        public void AddToHR_JobLevel(HR_JobLevel hR_JobLevel) { AddObject("HR_JobLevel", hR_JobLevel); }

        public void AddToHR_Employee(HR_Employee hR_Employee) { AddObject("HR_Employee", hR_Employee); }

        public void AddToFM_ActivityProperty(FM_ActivityProperty fM_ActivityProperty) { AddObject("FM_ActivityProperty", fM_ActivityProperty); }

        public void AddToSys_ImportMap(Sys_ImportMap sys_ImportMap) { AddObject("Sys_ImportMap", sys_ImportMap); }

        public void AddToSys_ScheduleTask(Sys_ScheduleTask sys_ScheduleTask) { AddObject("Sys_ScheduleTask", sys_ScheduleTask); }

        public void AddToSys_AutoImportData(Sys_AutoImportData sys_AutoImportData) { AddObject("Sys_AutoImportData", sys_AutoImportData); }

        public void AddToFM_ActivityPeople(FM_ActivityPeople fM_ActivityPeople) { AddObject("FM_ActivityPeople", fM_ActivityPeople); }

        public void AddToSys_UserLogState(Sys_UserLogState sys_UserLogState) { AddObject("Sys_UserLogState", sys_UserLogState); }

        public void AddToFD_Forms(FD_Forms fD_Forms) { AddObject("FD_Forms", fD_Forms); }

        public void AddToRM_FieldControl(RM_FieldControl rM_FieldControl) { AddObject("RM_FieldControl", rM_FieldControl); }

        public void AddToFD_OfficeBinding(FD_OfficeBinding fD_OfficeBinding) { AddObject("FD_OfficeBinding", fD_OfficeBinding); }

        public void AddToFD_OfficeBindingDetail(FD_OfficeBindingDetail fD_OfficeBindingDetail) { AddObject("FD_OfficeBindingDetail", fD_OfficeBindingDetail); }

        /// <summary>
        /// This string and the one in the Sys_User property must stay identical. A name that is not
        /// in the container makes AddObject throw at call time.
        /// </summary>
        public void AddToSys_User(Sys_User sys_User) { AddObject("Sys_User", sys_User); }

        public void AddToFM_ActivityFormControlEditable(FM_ActivityFormControlEditable fM_ActivityFormControlEditable) { AddObject("FM_ActivityFormControlEditable", fM_ActivityFormControlEditable); }

        public void AddToRM_Columns(RM_Columns rM_Columns) { AddObject("RM_Columns", rM_Columns); }

        public void AddToRM_List(RM_List rM_List) { AddObject("RM_List", rM_List); }

        public void AddToSys_ModuleGroup(Sys_ModuleGroup sys_ModuleGroup) { AddObject("Sys_ModuleGroup", sys_ModuleGroup); }

        public void AddToFM_FlowInstance(FM_FlowInstance fM_FlowInstance) { AddObject("FM_FlowInstance", fM_FlowInstance); }

        public void AddToSys_Role(Sys_Role sys_Role) { AddObject("Sys_Role", sys_Role); }

        public void AddToSys_ScheduleSetting(Sys_ScheduleSetting sys_ScheduleSetting) { AddObject("Sys_ScheduleSetting", sys_ScheduleSetting); }

        public void AddToRM_FilterRole(RM_FilterRole rM_FilterRole) { AddObject("RM_FilterRole", rM_FilterRole); }

        public void AddToRM_ListFilter(RM_ListFilter rM_ListFilter) { AddObject("RM_ListFilter", rM_ListFilter); }

        public void AddToSys_BizSys(Sys_BizSys sys_BizSys) { AddObject("Sys_BizSys", sys_BizSys); }

        public void AddToFM_WaitActivityProp(FM_WaitActivityProp fM_WaitActivityProp) { AddObject("FM_WaitActivityProp", fM_WaitActivityProp); }

        public void AddToFM_AdapterMapping(FM_AdapterMapping fM_AdapterMapping) { AddObject("FM_AdapterMapping", fM_AdapterMapping); }

        public void AddToFM_AdapterProp(FM_AdapterProp fM_AdapterProp) { AddObject("FM_AdapterProp", fM_AdapterProp); }

        public void AddToFM_DBConnection(FM_DBConnection fM_DBConnection) { AddObject("FM_DBConnection", fM_DBConnection); }

        public void AddToFM_Elements(FM_Elements fM_Elements) { AddObject("FM_Elements", fM_Elements); }

        /// <summary>
        /// If SaveChanges fails, the added entities stay in the Added state in this context, so
        /// calling SaveChanges again on the same context attempts the same inserts again.
        /// </summary>
        public void AddToFM_WSParam(FM_WSParam fM_WSParam) { AddObject("FM_WSParam", fM_WSParam); }
    }
}
