-- The tables behind the entity classes, written by ModelGen (EVTARIA.BPMN.Web/ModelGen).

CREATE TABLE [dbo].[AD_Education](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_Education] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_EmpType](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_EmpType] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_FileType](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    CONSTRAINT [PK_AD_FileType] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_Gender](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_Gender] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_Group](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_Group] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_Job](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_Job] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_JointHearingOperation](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_JointHearingOperation] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_Married](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_Married] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AD_OrganizationType](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_AD_OrganizationType] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AM_Attachment](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EntityID] int NOT NULL,
    [BizID] int NOT NULL,
    [UploadTime] datetime NOT NULL,
    [LastModifiedTime] datetime NULL,
    [UserID] int NOT NULL,
    [LastModifiedUserID] int NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Type] nvarchar(MAX) NOT NULL,
    [Size] int NOT NULL,
    CONSTRAINT [PK_AM_Attachment] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[AM_AttachmentContent](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Content] varbinary(MAX) NULL,
    [AttachmentID] int NOT NULL,
    [UploadTime] datetime NOT NULL,
    [UserID] int NOT NULL,
    [Size] int NOT NULL,
    [StoreName] nvarchar(MAX) NULL,
    CONSTRAINT [PK_AM_AttachmentContent] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[DM_File](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Type] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [FolderID] int NOT NULL,
    CONSTRAINT [PK_DM_File] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[DM_Folder](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [CreateTime] datetime NOT NULL,
    [Creator] int NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_DM_Folder] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[DM_FolderPermission](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FolderID] int NOT NULL,
    [OwnerID] int NOT NULL,
    [Type] int NOT NULL,
    [Viewable] bit NOT NULL,
    [Newable] bit NOT NULL,
    [Editable] bit NOT NULL,
    [Deletable] bit NOT NULL,
    [Permissionable] bit NOT NULL,
    [IncludeSub] bit NOT NULL,
    CONSTRAINT [PK_DM_FolderPermission] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[DM_Notice](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Title] nvarchar(MAX) NOT NULL,
    [Body] nvarchar(MAX) NOT NULL,
    [BeginDate] datetime NOT NULL,
    [EndDate] datetime NULL,
    [UserID] int NOT NULL,
    [CreateTime] datetime NOT NULL,
    [IsReleased] bit NOT NULL,
    [ReleaseTime] datetime NULL,
    [Importance] int NOT NULL,
    CONSTRAINT [PK_DM_Notice] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[DM_NoticeScope](
    [ID] int IDENTITY(1,1) NOT NULL,
    [NoticeID] int NOT NULL,
    [OrgID] int NOT NULL,
    CONSTRAINT [PK_DM_NoticeScope] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_ChildTableDDL](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FormID] int NOT NULL,
    [ControlName] nvarchar(MAX) NOT NULL,
    [ReferredEntity] int NOT NULL,
    [AllowNull] bit NOT NULL,
    CONSTRAINT [PK_FD_ChildTableDDL] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_ContainerVisible](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FormID] int NOT NULL,
    [ContainerName] nvarchar(MAX) NOT NULL,
    [VisibleBefore] bit NOT NULL,
    [VisibleAfter] bit NOT NULL,
    CONSTRAINT [PK_FD_ContainerVisible] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_ControlColumn](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FormID] int NOT NULL,
    [ColumnID] int NULL,
    [ControlName] nvarchar(MAX) NOT NULL,
    [ShowName] nvarchar(MAX) NULL,
    [ControlType] int NOT NULL,
    [DataType] int NOT NULL,
    [DataSource] int NULL,
    [ReadableBefor] bit NOT NULL,
    [AssociateWithStart] bit NOT NULL,
    CONSTRAINT [PK_FD_ControlColumn] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_Forms](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Content] nvarchar(MAX) NULL,
    [Creator] int NOT NULL,
    [CreateDate] datetime NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [EntityID] int NOT NULL,
    [BeforeSubmitJS] nvarchar(MAX) NULL,
    [HasAttachment] bit NOT NULL,
    [AfterMethodName] nvarchar(MAX) NULL,
    [BeforeMethodName] nvarchar(MAX) NULL,
    [PagePath] nvarchar(MAX) NULL,
    [Width] int NULL,
    [Height] int NULL,
    [GroupID] int NOT NULL,
    CONSTRAINT [PK_FD_Forms] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_OfficeBinding](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FormID] int NOT NULL,
    [EntityID] int NOT NULL,
    [MainTabFID] nvarchar(MAX) NULL,
    [Type] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_FD_OfficeBinding] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FD_OfficeBindingDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [BindingID] int NOT NULL,
    [OfficeColNo] int NOT NULL,
    [EntityCol] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_FD_OfficeBindingDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_3rdPRecord](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowInstanceID] int NOT NULL,
    [MainTable] nvarchar(MAX) NOT NULL,
    [PField] nvarchar(MAX) NOT NULL,
    [Value] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_3rdPRecord] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityCustomActions](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ActivityPropID] int NOT NULL,
    CONSTRAINT [PK_FM_ActivityCustomActions] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityFormContainerVisible](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ElementID] int NOT NULL,
    [ContainerName] nvarchar(MAX) NOT NULL,
    [Visible] bit NOT NULL,
    [ShowName] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_ActivityFormContainerVisible] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityFormControlEditable](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ElementID] int NOT NULL,
    [ControlName] nvarchar(MAX) NOT NULL,
    [Editable] bit NOT NULL,
    [AssociateWithActivity] bit NOT NULL,
    [ShowName] nvarchar(MAX) NULL,
    [AllowNull] bit NOT NULL,
    CONSTRAINT [PK_FM_ActivityFormControlEditable] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityInstance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ActivityID] int NOT NULL,
    [BizID] int NOT NULL,
    [BuzType] int NOT NULL,
    [EntityID] int NOT NULL,
    [FlowInstanceID] int NOT NULL,
    [State] int NOT NULL,
    [SubFlowInstanceID] int NULL,
    [TotalActors] int NOT NULL,
    [UpdateTime] datetime NOT NULL,
    [UpdateUserID] int NOT NULL,
    CONSTRAINT [PK_FM_ActivityInstance] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityPeople](
    [ID] int IDENTITY(1,1) NOT NULL,
    [IsActor] bit NOT NULL,
    [Starter] bit NULL,
    [Director] bit NULL,
    [Undirector] bit NULL,
    [FormEmployee] nvarchar(MAX) NULL,
    [FormPosition] nvarchar(MAX) NULL,
    [FormOrg] nvarchar(MAX) NULL,
    [FormOrgOwner] bit NULL,
    [FormOrgChildren] bit NULL,
    [OrgOwner] bit NULL,
    [OrgChildren] bit NULL,
    [ActivityProperty] int NOT NULL,
    [Subordinates] bit NULL,
    [FormEmail] nvarchar(MAX) NULL,
    [FormMobile] nvarchar(MAX) NULL,
    [CustomActor] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_ActivityPeople] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityPeopleDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [UserID] int NULL,
    [RoleID] int NULL,
    [PositionID] int NULL,
    [OrgID] int NULL,
    [ActivityPeopleID] int NOT NULL,
    CONSTRAINT [PK_FM_ActivityPeopleDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_ActivityProperty](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [FormID] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [ElementID] int NULL,
    [Subject] nvarchar(MAX) NOT NULL,
    [Important] int NOT NULL,
    [SendOuterEmail] bit NULL,
    [AllowRollback] bit NULL,
    [ShowAttachment] bit NULL,
    [ViewAttachment] bit NULL,
    [UploadAttachment] bit NULL,
    [EditAttachment] bit NULL,
    [FinishDoc] bit NULL,
    [DeleteAttachment] bit NULL,
    [MailContent] nvarchar(MAX) NULL,
    [AgreementName] nvarchar(MAX) NULL,
    [ShowAgreement] bit NOT NULL,
    [RollbackName] nvarchar(MAX) NULL,
    [ShowRollback] bit NOT NULL,
    [RollbackToName] nvarchar(MAX) NULL,
    [ShowRollbackTo] bit NOT NULL,
    [RejectName] nvarchar(MAX) NULL,
    [ShowReject] bit NOT NULL,
    [ActorRate] int NOT NULL,
    [HandlerCount] int NOT NULL,
    [CalcMode] int NOT NULL,
    [JumpName] nvarchar(MAX) NULL,
    [ShowJump] bit NOT NULL,
    [SuspendName] nvarchar(MAX) NULL,
    [ShowSuspend] bit NOT NULL,
    [ShowForward] bit NOT NULL,
    [ForwardName] nvarchar(MAX) NULL,
    [NoActorHandMode] bit NULL,
    [TaskHour] int NOT NULL,
    [BeforeMethodName] nvarchar(MAX) NULL,
    [AfterMethodName] nvarchar(MAX) NULL,
    [JointHearingField] nvarchar(MAX) NULL,
    [JHOpinionViewable] bit NOT NULL,
    [ShowArchive] bit NOT NULL,
    [ArchiveName] nvarchar(MAX) NULL,
    [SendSMS] bit NOT NULL,
    [ArchiveOption] int NULL,
    [AgreeAndForwardName] nvarchar(MAX) NULL,
    [ShowAgreeAndForward] bit NOT NULL,
    [SkipWhenSame] bit NOT NULL,
    [ShowSave] bit NOT NULL,
    [SignDoc] bit NULL,
    [RevisionDoc] bit NULL,
    CONSTRAINT [PK_FM_ActivityProperty] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_AdapterMapping](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ColumnName] nvarchar(MAX) NOT NULL,
    [Value] nvarchar(MAX) NULL,
    [AdapterID] int NOT NULL,
    [ValueType] int NOT NULL,
    CONSTRAINT [PK_FM_AdapterMapping] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_AdapterProp](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ElementID] int NOT NULL,
    [ConnectionID] int NULL,
    [SourceTable] nvarchar(MAX) NULL,
    [DestinationTable] nvarchar(MAX) NULL,
    [RunSQL] nvarchar(MAX) NULL,
    [UseSameConnection] bit NULL,
    [WebCallMode] bit NULL,
    [WebMethod] nvarchar(MAX) NULL,
    [WSURL] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_AdapterProp] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_DBConnection](
    [ID] int IDENTITY(1,1) NOT NULL,
    [DBType] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ConnStr] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_FM_DBConnection] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_Delegate](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowGroupID] int NOT NULL,
    [FlowID] int NOT NULL,
    [Delegator] int NOT NULL,
    [Delegater] int NOT NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [Forbidden] bit NOT NULL,
    CONSTRAINT [PK_FM_Delegate] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_Elements](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowID] int NOT NULL,
    [ElementType] int NOT NULL,
    [Left] decimal(18, 4) NOT NULL,
    [Top] decimal(18, 4) NOT NULL,
    [Width] decimal(18, 4) NOT NULL,
    [Height] decimal(18, 4) NOT NULL,
    [Name] nvarchar(MAX) NULL,
    [SubFlowID] int NULL,
    [SubFlowEndNow] bit NULL,
    CONSTRAINT [PK_FM_Elements] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_Flow](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(MAX) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [FormID] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Icon] varbinary(MAX) NULL,
    [BeforeMethodName] nvarchar(MAX) NULL,
    [AfterMethodName] nvarchar(MAX) NULL,
    [IsReleased] bit NOT NULL,
    [Creator] int NOT NULL,
    [CreateDate] datetime NOT NULL,
    [GroupID] int NOT NULL,
    [ReleaseDate] datetime NULL,
    [AllUsers] bit NOT NULL,
    [IsDefine] bit NOT NULL,
    [FlowDefineID] int NULL,
    [Version] int NOT NULL,
    [OnlyAsSubFlow] bit NOT NULL,
    CONSTRAINT [PK_FM_Flow] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_FlowBiz](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowID] int NOT NULL,
    [EntityID] int NOT NULL,
    [BizID] int NOT NULL,
    [UserID] int NOT NULL,
    [CreateTime] datetime NOT NULL,
    CONSTRAINT [PK_FM_FlowBiz] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_FlowInstance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowID] int NOT NULL,
    [EntityID] int NOT NULL,
    [BizID] int NOT NULL,
    [CurBizID] int NOT NULL,
    [FormID] int NOT NULL,
    [State] int NOT NULL,
    [Starter] int NOT NULL,
    [StartTime] datetime NOT NULL,
    [UpdateTime] datetime NULL,
    [CurExeMan] nvarchar(MAX) NULL,
    [CurActivities] nvarchar(MAX) NULL,
    [ParentInstanceID] int NULL,
    CONSTRAINT [PK_FM_FlowInstance] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_FlowPeople](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowID] int NOT NULL,
    [UserID] int NULL,
    [RoleID] int NULL,
    [IsOwner] bit NOT NULL,
    [OrgID] int NULL,
    [PositionID] int NULL,
    CONSTRAINT [PK_FM_FlowPeople] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_IntegerSetting](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ConnID] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ViewName] nvarchar(MAX) NOT NULL,
    [FlowID] int NOT NULL,
    [CodeField] nvarchar(MAX) NOT NULL,
    [PrimaryKey] nvarchar(MAX) NOT NULL,
    [CurValue] int NULL,
    [Remark] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_IntegerSetting] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_IntegerSettingChild](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ISID] int NOT NULL,
    [ForeignField] nvarchar(MAX) NOT NULL,
    [ViewName] nvarchar(MAX) NOT NULL,
    [EntityTable] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_FM_IntegerSettingChild] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_JointHearing](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EntityID] int NOT NULL,
    [BizID] int NOT NULL,
    [ActivityID] int NOT NULL,
    CONSTRAINT [PK_FM_JointHearing] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_JointHearingDetail](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Approver] int NOT NULL,
    [ApproveOperation] int NOT NULL,
    [ApproveOpinion] nvarchar(MAX) NULL,
    [ApproveTime] datetime NOT NULL,
    [JointHearingID] int NOT NULL,
    CONSTRAINT [PK_FM_JointHearingDetail] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_LineInstance](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowInstanceID] int NOT NULL,
    [LineID] int NOT NULL,
    CONSTRAINT [PK_FM_LineInstance] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_Lines](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FlowID] int NOT NULL,
    [StartElement] int NOT NULL,
    [EndElement] int NOT NULL,
    [Name] nvarchar(MAX) NULL,
    [Condition] nvarchar(MAX) NULL,
    [LineType] int NOT NULL,
    [MethodName] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_Lines] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_TaskTimeout](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ActivityPropertyID] int NOT NULL,
    [TimeOut] decimal(18, 4) NOT NULL,
    [HandleType] int NOT NULL,
    [TimeOut2] decimal(18, 4) NULL,
    [HandleType2] int NULL,
    [MailContent] nvarchar(MAX) NULL,
    [MailContent2] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_TaskTimeout] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_TimeoutHandler](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Type] int NOT NULL,
    [SysUserID] int NOT NULL,
    [TimeoutID] int NOT NULL,
    [TimeoutType] int NOT NULL,
    CONSTRAINT [PK_FM_TimeoutHandler] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_WSParam](
    [ID] int IDENTITY(1,1) NOT NULL,
    [AdapterID] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Value] nvarchar(MAX) NULL,
    [Note] nvarchar(MAX) NULL,
    [ParamType] int NOT NULL,
    CONSTRAINT [PK_FM_WSParam] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[FM_WaitActivityProp](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ElementID] int NOT NULL,
    [Condition] nvarchar(MAX) NULL,
    [MaxPeriod] int NOT NULL,
    [PeriodType] int NOT NULL,
    [MethodName] nvarchar(MAX) NULL,
    CONSTRAINT [PK_FM_WaitActivityProp] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_EmpContract](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EmpID] int NOT NULL,
    [ContractID] nvarchar(MAX) NOT NULL,
    [BeginDate] datetime NOT NULL,
    [EndDate] datetime NULL,
    [HasForbidden] bit NOT NULL,
    [HasSecret] bit NOT NULL,
    [Duty] nvarchar(MAX) NULL,
    [Other] nvarchar(MAX) NULL,
    [FixPeriod] bit NOT NULL,
    CONSTRAINT [PK_HR_EmpContract] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_EmpEdu](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EmpID] int NOT NULL,
    [BeginYear] int NOT NULL,
    [BeginMonth] int NOT NULL,
    [EndYear] int NOT NULL,
    [EndMonth] int NOT NULL,
    [School] nvarchar(MAX) NOT NULL,
    [Edu] int NOT NULL,
    [Major] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    CONSTRAINT [PK_HR_EmpEdu] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_EmpPos](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EmployeeID] int NOT NULL,
    [PositionID] int NOT NULL,
    CONSTRAINT [PK_HR_EmpPos] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_EmpTrains](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EmpID] int NOT NULL,
    [BeginYear] int NOT NULL,
    [BeginMonth] int NOT NULL,
    [EndYear] int NOT NULL,
    [EndMonth] int NOT NULL,
    [TrainName] nvarchar(MAX) NOT NULL,
    [ClassName] nvarchar(MAX) NOT NULL,
    [CertificateName] nvarchar(MAX) NULL,
    [Description] nvarchar(MAX) NULL,
    CONSTRAINT [PK_HR_EmpTrains] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_EmpWorks](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EmpID] int NOT NULL,
    [BeginYear] int NOT NULL,
    [BeginMonth] int NOT NULL,
    [EndYear] int NULL,
    [EndMonth] int NULL,
    [InJob] bit NULL,
    [Position] nvarchar(MAX) NOT NULL,
    [Company] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    CONSTRAINT [PK_HR_EmpWorks] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_Employee](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(MAX) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Gender] int NULL,
    [Birthday] datetime NULL,
    [Education] int NULL,
    [JiGuan] nvarchar(MAX) NULL,
    [Mobile] nvarchar(MAX) NULL,
    [IDCard] nvarchar(MAX) NULL,
    [BankAccount] nvarchar(MAX) NULL,
    [HireDate] datetime NULL,
    [FireDate] datetime NULL,
    [EmpType] int NOT NULL,
    [Address] nvarchar(MAX) NULL,
    [Email] nvarchar(MAX) NULL,
    [SheBaoHao] nvarchar(MAX) NULL,
    [Hukou] nvarchar(MAX) NULL,
    [Position] int NOT NULL,
    [QQ] nvarchar(MAX) NULL,
    [MSN] nvarchar(MAX) NULL,
    [Organization] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Married] int NULL,
    [User] int NULL,
    [EngName] nvarchar(MAX) NOT NULL,
    [Photo] varbinary(MAX) NULL,
    [Reserved1] decimal(18, 4) NULL,
    [Reserved2] nvarchar(MAX) NULL,
    [Reserved3] nvarchar(MAX) NULL,
    [Reserved4] nvarchar(MAX) NULL,
    [LevelID] int NULL,
    [JobID] int NULL,
    CONSTRAINT [PK_HR_Employee] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_JobLevel](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(MAX) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ClassNo] nvarchar(MAX) NULL,
    CONSTRAINT [PK_HR_JobLevel] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_Organization](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(MAX) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    [OrgTypeID] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    CONSTRAINT [PK_HR_Organization] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[HR_Position](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    [OrganizationID] int NOT NULL,
    [OrgOwner] bit NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    CONSTRAINT [PK_HR_Position] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_DailyReport](
    [ID] int IDENTITY(1,1) NOT NULL,
    [WID] int NOT NULL,
    [DayWeek] int NOT NULL,
    [Item] nvarchar(MAX) NOT NULL,
    [Cost] decimal(18, 4) NULL,
    CONSTRAINT [PK_OT_DailyReport] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_Questionnaire](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Creator] int NOT NULL,
    [EndTime] datetime NULL,
    [Title] nvarchar(MAX) NOT NULL,
    [SubTitle] nvarchar(MAX) NULL,
    [AllowView] bit NOT NULL,
    [AllowEdit] bit NOT NULL,
    [HeadCount] int NULL,
    [StartTime] datetime NULL,
    [IsAnnoy] bit NOT NULL,
    CONSTRAINT [PK_OT_Questionnaire] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_QuestionnaireItem](
    [ID] int IDENTITY(1,1) NOT NULL,
    [QID] int NOT NULL,
    [Question] nvarchar(MAX) NOT NULL,
    [HelpText] nvarchar(MAX) NULL,
    [Type] int NOT NULL,
    [Options] nvarchar(MAX) NULL,
    [IsRequired] bit NOT NULL,
    [SerialNo] int NOT NULL,
    CONSTRAINT [PK_OT_QuestionnaireItem] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_QuestionnairePeoples](
    [ID] int IDENTITY(1,1) NOT NULL,
    [QID] int NOT NULL,
    [UserID] int NOT NULL,
    [IsSubmited] bit NOT NULL,
    [SubmitTime] datetime NULL,
    CONSTRAINT [PK_OT_QuestionnairePeoples] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_QuestionnaireResult](
    [ID] int IDENTITY(1,1) NOT NULL,
    [QuestionID] int NOT NULL,
    [Result] nvarchar(MAX) NULL,
    [Submiter] int NOT NULL,
    CONSTRAINT [PK_OT_QuestionnaireResult] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[OT_WorkReport](
    [ID] int IDENTITY(1,1) NOT NULL,
    [BeginDate] datetime NOT NULL,
    [Status] int NOT NULL,
    [Report] nvarchar(MAX) NOT NULL,
    [UserID] int NOT NULL,
    CONSTRAINT [PK_OT_WorkReport] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_ChildList](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ListID] int NOT NULL,
    [ChildListID] int NOT NULL,
    [ColumnName] nvarchar(MAX) NOT NULL,
    [DeleteOp] int NOT NULL,
    [LOrder] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [TableName] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_RM_ChildList] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_Columns](
    [ID] int IDENTITY(1,1) NOT NULL,
    [TableName] nvarchar(MAX) NOT NULL,
    [FieldName] nvarchar(MAX) NOT NULL,
    [ColumnName] nvarchar(MAX) NOT NULL,
    [FTableName] nvarchar(MAX) NULL,
    [FFieldName] nvarchar(MAX) NULL,
    [ListID] int NOT NULL,
    [FOrder] int NOT NULL,
    [IsFilter] bit NOT NULL,
    [CustomCol] nvarchar(MAX) NULL,
    [ColumnID] int NOT NULL,
    [DataType] int NOT NULL,
    [StaticType] int NOT NULL,
    [ColWidth] int NULL,
    [OrgRole] bit NOT NULL,
    CONSTRAINT [PK_RM_Columns] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_FieldControl](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ListID] int NOT NULL,
    [FormID] int NULL,
    [RoleID] int NOT NULL,
    [ControlName] nvarchar(MAX) NOT NULL,
    [Editable] bit NULL,
    CONSTRAINT [PK_RM_FieldControl] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_FilterItem](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FilterID] int NOT NULL,
    [Operate] int NOT NULL,
    [Value] nvarchar(MAX) NULL,
    [Logic] int NULL,
    [LBracket] nvarchar(MAX) NULL,
    [RBracket] nvarchar(MAX) NULL,
    [FOrder] int NOT NULL,
    [ColumnID] int NOT NULL,
    CONSTRAINT [PK_RM_FilterItem] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_FilterRole](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FilterID] int NOT NULL,
    [RoleID] int NOT NULL,
    CONSTRAINT [PK_RM_FilterRole] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_List](
    [ID] int IDENTITY(1,1) NOT NULL,
    [CreateTime] datetime NOT NULL,
    [Creator] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [MainTableName] nvarchar(MAX) NULL,
    [FormID] int NULL,
    [AllowAdd] bit NOT NULL,
    [AllowEdit] bit NOT NULL,
    [AllowDelete] bit NOT NULL,
    [ShowWFStatus] bit NOT NULL,
    [FixCondition] nvarchar(MAX) NULL,
    [DefaultOrder] nvarchar(MAX) NULL,
    [ListType] int NOT NULL,
    [MainListID] int NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ModuleGroupID] int NOT NULL,
    [PermissionType] int NOT NULL,
    [AllowImport] bit NOT NULL,
    [AllowExport] bit NOT NULL,
    [ChartAnalysis] bit NOT NULL,
    CONSTRAINT [PK_RM_List] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_ListExFuncs](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ListID] int NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [JSMethod] nvarchar(MAX) NOT NULL,
    [FOrder] int NOT NULL,
    CONSTRAINT [PK_RM_ListExFuncs] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_ListFilter](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ListID] int NOT NULL,
    [UserID] int NOT NULL,
    [IsDefault] bit NOT NULL,
    [WFOption] nvarchar(MAX) NOT NULL,
    [IsSystem] bit NOT NULL,
    CONSTRAINT [PK_RM_ListFilter] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_OrderItem](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FilterID] int NOT NULL,
    [AscDir] bit NOT NULL,
    [COrder] int NOT NULL,
    [ColumnID] int NOT NULL,
    CONSTRAINT [PK_RM_OrderItem] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[RM_Report](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Content] varbinary(MAX) NOT NULL,
    [UserID] int NOT NULL,
    [CreateDate] datetime NOT NULL,
    [Description] nvarchar(MAX) NULL,
    CONSTRAINT [PK_RM_Report] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_AutoImportData](
    [ID] int IDENTITY(1,1) NOT NULL,
    [SourceType] int NOT NULL,
    [FTP] nvarchar(MAX) NULL,
    [FTPUser] nvarchar(MAX) NULL,
    [LocalPath] nvarchar(MAX) NULL,
    [FileType] int NULL,
    [DBConnection] int NULL,
    [TableName] nvarchar(MAX) NULL,
    [TimeField] nvarchar(MAX) NULL,
    [EntityID] int NOT NULL,
    [CurTime] datetime NULL,
    [Mode] int NOT NULL,
    [ScheduleID] int NOT NULL,
    CONSTRAINT [PK_Sys_AutoImportData] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_AutoNo](
    [ID] int IDENTITY(1,1) NOT NULL,
    [EntityID] int NOT NULL,
    [Prefix] nvarchar(MAX) NULL,
    [CurrentNo] int NOT NULL,
    [Surfix] nvarchar(MAX) NULL,
    [ChangeRule] int NOT NULL,
    [NoLength] int NOT NULL,
    CONSTRAINT [PK_Sys_AutoNo] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_BizSys](
    [ID] int IDENTITY(1,1) NOT NULL,
    [XapName] nvarchar(MAX) NOT NULL,
    [VerNon] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_BizSys] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_Calendar](
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrgID] int NULL,
    [Year] int NOT NULL,
    [Month] int NOT NULL,
    [Day] int NOT NULL,
    CONSTRAINT [PK_Sys_Calendar] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ChatRecord](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Sender] int NOT NULL,
    [Receiver] int NOT NULL,
    [Content] nvarchar(MAX) NOT NULL,
    [SendTime] datetime NOT NULL,
    [IsReaded] bit NOT NULL,
    [BizID] int NULL,
    [FormID] int NULL,
    [TaskID] int NULL,
    [FormName] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_ChatRecord] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ImportMap](
    [ID] int IDENTITY(1,1) NOT NULL,
    [MainID] int NOT NULL,
    [IsPrimary] bit NOT NULL,
    [TargetField] nvarchar(MAX) NOT NULL,
    [DataSource] nvarchar(MAX) NOT NULL,
    [Value] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_ImportMap] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_Message](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Subject] nvarchar(MAX) NOT NULL,
    [Content] nvarchar(MAX) NULL,
    [Sender] int NOT NULL,
    [SendTime] datetime NOT NULL,
    [Receiver] int NOT NULL,
    [IsReaded] bit NOT NULL,
    [IsDealed] bit NOT NULL,
    [DealedTime] datetime NULL,
    [Type] int NOT NULL,
    [Importance] int NOT NULL,
    [ExtendData] nvarchar(MAX) NULL,
    [FlowInstanceID] int NULL,
    [ActivityInstanceID] int NULL,
    [PreTaskID] int NULL,
    [Comment] nvarchar(MAX) NULL,
    [TaskHour] decimal(18, 4) NULL,
    [PassedHour] decimal(18, 4) NULL,
    CONSTRAINT [PK_Sys_Message] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_Module](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ModuleGroupID] int NOT NULL,
    [ClassName] nvarchar(MAX) NULL,
    [NeedPermission] bit NOT NULL,
    [ReportID] int NULL,
    [ModuleOrder] int NOT NULL,
    [Icon] nvarchar(MAX) NULL,
    [Assembly] nvarchar(MAX) NULL,
    [ListID] int NULL,
    CONSTRAINT [PK_Sys_Module] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ModuleFunc](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ModuleID] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [ControlID] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_Sys_ModuleFunc] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ModuleGroup](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ParentID] int NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [SubSysID] int NULL,
    [GroupOrder] int NOT NULL,
    CONSTRAINT [PK_Sys_ModuleGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_Profile](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [Value] nvarchar(MAX) NULL,
    [DataType] int NOT NULL,
    [IsReadOnly] bit NOT NULL,
    [IsVisible] bit NOT NULL,
    [GroupID] int NULL,
    CONSTRAINT [PK_Sys_Profile] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ProfileGroup](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    CONSTRAINT [PK_Sys_ProfileGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_Role](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [GroupID] int NOT NULL,
    [Forbidden] bit NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [InvalidateOn] datetime NULL,
    CONSTRAINT [PK_Sys_Role] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_RoleFunc](
    [ID] int IDENTITY(1,1) NOT NULL,
    [FuncID] int NULL,
    [RoleID] int NOT NULL,
    [SubSysID] int NULL,
    [ModuleID] int NULL,
    [ModuleGroupID] int NULL,
    CONSTRAINT [PK_Sys_RoleFunc] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_RoleGroup](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ParentID] int NULL,
    [Name] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_Sys_RoleGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_RoleOrg](
    [ID] int IDENTITY(1,1) NOT NULL,
    [RoleID] int NOT NULL,
    [OrganizationID] int NOT NULL,
    CONSTRAINT [PK_Sys_RoleOrg] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ScheduleSetting](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ExeTime] nvarchar(MAX) NOT NULL,
    [Type] int NOT NULL,
    [InnerType] int NOT NULL,
    [Frequence] nvarchar(MAX) NOT NULL,
    [Detail] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_ScheduleSetting] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ScheduleTask](
    [ID] int IDENTITY(1,1) NOT NULL,
    [WorkflowID] int NOT NULL,
    [FromDate] datetime NOT NULL,
    [EndDate] datetime NULL,
    [LastExeTime] datetime NULL,
    [ForAllUser] bit NOT NULL,
    [MethodName] nvarchar(MAX) NULL,
    [Forbidden] bit NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ScheduleID] int NOT NULL,
    CONSTRAINT [PK_Sys_ScheduleTask] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_ScheduleTaskOwner](
    [ID] int IDENTITY(1,1) NOT NULL,
    [ScheduleTaskID] int NOT NULL,
    [UserID] int NULL,
    [RoleID] int NULL,
    CONSTRAINT [PK_Sys_ScheduleTaskOwner] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_SubSystem](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_Sys_SubSystem] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_User](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] nvarchar(MAX) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Password] varbinary(MAX) NOT NULL,
    [PwdChangeDate] datetime NULL,
    [PwdExpireDays] int NOT NULL,
    [Forbidden] bit NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [GroupID] int NOT NULL,
    [DomainUser] nvarchar(MAX) NULL,
    [EmpID] int NULL,
    [SignPic] varbinary(MAX) NULL,
    CONSTRAINT [PK_Sys_User] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_UserGroup](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [ParentID] int NULL,
    [Description] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_UserGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_UserLog](
    [ID] int IDENTITY(1,1) NOT NULL,
    [UserID] int NOT NULL,
    [Operation] int NOT NULL,
    [Detail] nvarchar(MAX) NULL,
    [OccurTime] datetime NOT NULL,
    [Machine] nvarchar(MAX) NULL,
    [EntityTable] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_UserLog] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_UserLogState](
    [ID] int IDENTITY(1,1) NOT NULL,
    [State] int NOT NULL,
    [UserID] int NOT NULL,
    [Motion] nvarchar(MAX) NULL,
    [ActiveTime] datetime NOT NULL,
    [Token] nvarchar(MAX) NULL,
    CONSTRAINT [PK_Sys_UserLogState] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_UserRole](
    [ID] int IDENTITY(1,1) NOT NULL,
    [UserID] int NOT NULL,
    [RoleID] int NOT NULL,
    CONSTRAINT [PK_Sys_UserRole] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Sys_WorkTime](
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrgID] int NULL,
    [ApplyOn] int NOT NULL,
    [BeginTime] datetime NOT NULL,
    [EndTime] datetime NOT NULL,
    CONSTRAINT [PK_Sys_WorkTime] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[US_Settings](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Type] int NOT NULL,
    [UserID] int NOT NULL,
    [Setting] nvarchar(MAX) NOT NULL,
    CONSTRAINT [PK_US_Settings] PRIMARY KEY CLUSTERED ([ID])
)
GO
ALTER TABLE [dbo].[AD_Group] WITH CHECK ADD CONSTRAINT [FK_AD_Group_AD_Group] FOREIGN KEY([ParentID]) REFERENCES [dbo].[AD_Group] ([ID])
GO
ALTER TABLE [dbo].[AM_AttachmentContent] WITH CHECK ADD CONSTRAINT [FK_AM_AttachmentContent_AM_Attachment] FOREIGN KEY([AttachmentID]) REFERENCES [dbo].[AM_Attachment] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[AM_AttachmentContent] WITH CHECK ADD CONSTRAINT [FK_AM_AttachmentContent_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[AM_Attachment] WITH CHECK ADD CONSTRAINT [FK_AM_Attachment_Sys_User1] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[DM_File] WITH CHECK ADD CONSTRAINT [FK_DM_File_AD_FileType] FOREIGN KEY([Type]) REFERENCES [dbo].[AD_FileType] ([ID])
GO
ALTER TABLE [dbo].[DM_File] WITH CHECK ADD CONSTRAINT [FK_DM_File_DM_Folder] FOREIGN KEY([FolderID]) REFERENCES [dbo].[DM_Folder] ([ID])
GO
ALTER TABLE [dbo].[DM_FolderPermission] WITH CHECK ADD CONSTRAINT [FK_DM_FolderPermission_DM_Folder] FOREIGN KEY([FolderID]) REFERENCES [dbo].[DM_Folder] ([ID])
GO
ALTER TABLE [dbo].[DM_Folder] WITH CHECK ADD CONSTRAINT [FK_DM_Folder_DM_Folder] FOREIGN KEY([ParentID]) REFERENCES [dbo].[DM_Folder] ([ID])
GO
ALTER TABLE [dbo].[DM_Folder] WITH CHECK ADD CONSTRAINT [FK_DM_Folder_Sys_User] FOREIGN KEY([Creator]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[DM_NoticeScope] WITH CHECK ADD CONSTRAINT [FK_DM_NoticeScope_DM_Notice] FOREIGN KEY([NoticeID]) REFERENCES [dbo].[DM_Notice] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DM_NoticeScope] WITH CHECK ADD CONSTRAINT [FK_DM_NoticeScope_HR_Organization] FOREIGN KEY([OrgID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[DM_Notice] WITH CHECK ADD CONSTRAINT [FK_DM_Notice_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FD_ChildTableDDL] WITH CHECK ADD CONSTRAINT [FK_FD_ChildTableDDL_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FD_ContainerVisible] WITH CHECK ADD CONSTRAINT [FK_FD_ContainerVisible_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FD_ControlColumn] WITH CHECK ADD CONSTRAINT [FK_FD_ControlColumn_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FD_Forms] WITH CHECK ADD CONSTRAINT [FK_FD_Forms_Sys_User] FOREIGN KEY([Creator]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FD_OfficeBindingDetail] WITH CHECK ADD CONSTRAINT [FK_FD_OfficeBindingDetail_FD_OfficeBinding] FOREIGN KEY([BindingID]) REFERENCES [dbo].[FD_OfficeBinding] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FD_OfficeBinding] WITH CHECK ADD CONSTRAINT [FK_FD_OfficeBinding_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FM_ActivityCustomActions] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityCustomActions_FM_ActivityProperty] FOREIGN KEY([ActivityPropID]) REFERENCES [dbo].[FM_ActivityProperty] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityFormContainerVisible] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityFormContainerVisible_FM_Elements] FOREIGN KEY([ElementID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityFormControlEditable] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityFormControlEditable_FM_Elements] FOREIGN KEY([ElementID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityInstance] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityInstance_FM_Elements] FOREIGN KEY([ActivityID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityInstance] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityInstance_FM_FlowInstance] FOREIGN KEY([FlowInstanceID]) REFERENCES [dbo].[FM_FlowInstance] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityInstance] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityInstance_FM_FlowInstance1] FOREIGN KEY([SubFlowInstanceID]) REFERENCES [dbo].[FM_FlowInstance] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityInstance] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityInstance_Sys_User] FOREIGN KEY([UpdateUserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeopleDetail] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeopleDetail_FM_ActivityPeople] FOREIGN KEY([ActivityPeopleID]) REFERENCES [dbo].[FM_ActivityPeople] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeopleDetail] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeopleDetail_HR_Organization] FOREIGN KEY([OrgID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeopleDetail] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeopleDetail_HR_Position] FOREIGN KEY([PositionID]) REFERENCES [dbo].[HR_Position] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeopleDetail] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeopleDetail_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeopleDetail] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeopleDetail_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityPeople] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityPeople_FM_ActivityProperty] FOREIGN KEY([ActivityProperty]) REFERENCES [dbo].[FM_ActivityProperty] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityProperty] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityProperty_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID])
GO
ALTER TABLE [dbo].[FM_ActivityProperty] WITH CHECK ADD CONSTRAINT [FK_FM_ActivityProperty_FM_Elements] FOREIGN KEY([ElementID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_AdapterMapping] WITH CHECK ADD CONSTRAINT [FK_FM_AdapterMapping_FM_AdapterProp] FOREIGN KEY([AdapterID]) REFERENCES [dbo].[FM_AdapterProp] ([ID])
GO
ALTER TABLE [dbo].[FM_AdapterProp] WITH CHECK ADD CONSTRAINT [FK_FM_AdapterProp_FM_DBConnection] FOREIGN KEY([ConnectionID]) REFERENCES [dbo].[FM_DBConnection] ([ID])
GO
ALTER TABLE [dbo].[FM_AdapterProp] WITH CHECK ADD CONSTRAINT [FK_FM_AdapterProp_FM_Elements] FOREIGN KEY([ElementID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_Delegate] WITH CHECK ADD CONSTRAINT [FK_FM_Delegate_Sys_User] FOREIGN KEY([Delegater]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_Elements] WITH CHECK ADD CONSTRAINT [FK_FM_Elements_FM_Flow] FOREIGN KEY([FlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_Elements] WITH CHECK ADD CONSTRAINT [FK_FM_Elements_FM_Flow1] FOREIGN KEY([SubFlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowInstance] WITH CHECK ADD CONSTRAINT [FK_FM_FlowInstance_FM_Flow] FOREIGN KEY([FlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowInstance] WITH CHECK ADD CONSTRAINT [FK_FM_FlowInstance_Sys_User] FOREIGN KEY([Starter]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowPeople] WITH CHECK ADD CONSTRAINT [FK_FM_FlowPeople_FM_Flow] FOREIGN KEY([FlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowPeople] WITH CHECK ADD CONSTRAINT [FK_FM_FlowPeople_HR_Organization] FOREIGN KEY([OrgID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowPeople] WITH CHECK ADD CONSTRAINT [FK_FM_FlowPeople_HR_Position] FOREIGN KEY([PositionID]) REFERENCES [dbo].[HR_Position] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowPeople] WITH CHECK ADD CONSTRAINT [FK_FM_FlowPeople_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[FM_FlowPeople] WITH CHECK ADD CONSTRAINT [FK_FM_FlowPeople_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_Flow] WITH CHECK ADD CONSTRAINT [FK_FM_Flow_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID])
GO
ALTER TABLE [dbo].[FM_Flow] WITH CHECK ADD CONSTRAINT [FK_FM_Flow_FM_Flow] FOREIGN KEY([FlowDefineID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_Flow] WITH CHECK ADD CONSTRAINT [FK_FM_Flow_Sys_User] FOREIGN KEY([Creator]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_IntegerSettingChild] WITH CHECK ADD CONSTRAINT [FK_FM_IntegerSettingChild_FM_IntegerSetting] FOREIGN KEY([ISID]) REFERENCES [dbo].[FM_IntegerSetting] ([ID])
GO
ALTER TABLE [dbo].[FM_IntegerSetting] WITH CHECK ADD CONSTRAINT [FK_FM_IntegerSetting_FM_DBConnection] FOREIGN KEY([ConnID]) REFERENCES [dbo].[FM_DBConnection] ([ID])
GO
ALTER TABLE [dbo].[FM_IntegerSetting] WITH CHECK ADD CONSTRAINT [FK_FM_IntegerSetting_FM_Flow] FOREIGN KEY([FlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_JointHearingDetail] WITH CHECK ADD CONSTRAINT [FK_FM_JointHearingDetail_AD_JointHearingOperation] FOREIGN KEY([ApproveOperation]) REFERENCES [dbo].[AD_JointHearingOperation] ([ID])
GO
ALTER TABLE [dbo].[FM_JointHearingDetail] WITH CHECK ADD CONSTRAINT [FK_FM_JointHearingDetail_FM_JointHearing] FOREIGN KEY([JointHearingID]) REFERENCES [dbo].[FM_JointHearing] ([ID])
GO
ALTER TABLE [dbo].[FM_JointHearingDetail] WITH CHECK ADD CONSTRAINT [FK_FM_JointHearingDetail_HR_Employee] FOREIGN KEY([Approver]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[FM_LineInstance] WITH CHECK ADD CONSTRAINT [FK_FM_LineInstance_FM_FlowInstance] FOREIGN KEY([FlowInstanceID]) REFERENCES [dbo].[FM_FlowInstance] ([ID])
GO
ALTER TABLE [dbo].[FM_LineInstance] WITH CHECK ADD CONSTRAINT [FK_FM_LineInstance_FM_Lines] FOREIGN KEY([LineID]) REFERENCES [dbo].[FM_Lines] ([ID])
GO
ALTER TABLE [dbo].[FM_Lines] WITH CHECK ADD CONSTRAINT [FK_FM_Lines_FM_Elements] FOREIGN KEY([StartElement]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_Lines] WITH CHECK ADD CONSTRAINT [FK_FM_Lines_FM_Elements1] FOREIGN KEY([EndElement]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[FM_Lines] WITH CHECK ADD CONSTRAINT [FK_FM_Lines_FM_Flow] FOREIGN KEY([FlowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[FM_TaskTimeout] WITH CHECK ADD CONSTRAINT [FK_FM_TaskTimeout_FM_ActivityProperty] FOREIGN KEY([ActivityPropertyID]) REFERENCES [dbo].[FM_ActivityProperty] ([ID])
GO
ALTER TABLE [dbo].[FM_TimeoutHandler] WITH CHECK ADD CONSTRAINT [FK_FM_TimeoutHandler_FM_TaskTimeout] FOREIGN KEY([TimeoutID]) REFERENCES [dbo].[FM_TaskTimeout] ([ID])
GO
ALTER TABLE [dbo].[FM_TimeoutHandler] WITH CHECK ADD CONSTRAINT [FK_FM_TimeoutHandler_Sys_User] FOREIGN KEY([SysUserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[FM_WSParam] WITH CHECK ADD CONSTRAINT [FK_FM_WSParam_FM_AdapterProp] FOREIGN KEY([AdapterID]) REFERENCES [dbo].[FM_AdapterProp] ([ID])
GO
ALTER TABLE [dbo].[FM_WaitActivityProp] WITH CHECK ADD CONSTRAINT [FK_FM_WaitActivityProp_FM_Elements] FOREIGN KEY([ElementID]) REFERENCES [dbo].[FM_Elements] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpContract] WITH CHECK ADD CONSTRAINT [FK_HR_EmpContract_HR_Employee] FOREIGN KEY([EmpID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpEdu] WITH CHECK ADD CONSTRAINT [FK_HR_EmpEdu_AD_Education] FOREIGN KEY([Edu]) REFERENCES [dbo].[AD_Education] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpEdu] WITH CHECK ADD CONSTRAINT [FK_HR_EmpEdu_HR_Employee] FOREIGN KEY([EmpID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpPos] WITH CHECK ADD CONSTRAINT [FK_HR_EmpPos_HR_Employee] FOREIGN KEY([EmployeeID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpPos] WITH CHECK ADD CONSTRAINT [FK_HR_EmpPos_HR_Position] FOREIGN KEY([PositionID]) REFERENCES [dbo].[HR_Position] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpTrains] WITH CHECK ADD CONSTRAINT [FK_HR_EmpTrains_HR_Employee] FOREIGN KEY([EmpID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[HR_EmpWorks] WITH CHECK ADD CONSTRAINT [FK_HR_EmpWorks_HR_Employee] FOREIGN KEY([EmpID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_AD_Education] FOREIGN KEY([Education]) REFERENCES [dbo].[AD_Education] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_AD_EmpType] FOREIGN KEY([EmpType]) REFERENCES [dbo].[AD_EmpType] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_AD_Gender] FOREIGN KEY([Gender]) REFERENCES [dbo].[AD_Gender] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_AD_Job] FOREIGN KEY([JobID]) REFERENCES [dbo].[AD_Job] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_AD_Married] FOREIGN KEY([Married]) REFERENCES [dbo].[AD_Married] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_HR_JobLevel] FOREIGN KEY([LevelID]) REFERENCES [dbo].[HR_JobLevel] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_HR_Organization] FOREIGN KEY([Organization]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_HR_Position] FOREIGN KEY([Position]) REFERENCES [dbo].[HR_Position] ([ID])
GO
ALTER TABLE [dbo].[HR_Employee] WITH CHECK ADD CONSTRAINT [FK_HR_Employee_Sys_User] FOREIGN KEY([User]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[HR_Organization] WITH CHECK ADD CONSTRAINT [FK_HR_Organization_AD_OrganizationType] FOREIGN KEY([OrgTypeID]) REFERENCES [dbo].[AD_OrganizationType] ([ID])
GO
ALTER TABLE [dbo].[HR_Organization] WITH CHECK ADD CONSTRAINT [FK_HR_Organization_HR_Organization] FOREIGN KEY([ParentID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[HR_Position] WITH CHECK ADD CONSTRAINT [FK_HR_Position_HR_Organization] FOREIGN KEY([OrganizationID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[HR_Position] WITH CHECK ADD CONSTRAINT [FK_HR_Position_HR_Position] FOREIGN KEY([ParentID]) REFERENCES [dbo].[HR_Position] ([ID])
GO
ALTER TABLE [dbo].[OT_DailyReport] WITH CHECK ADD CONSTRAINT [FK_OT_DailyReport_OT_WorkReport] FOREIGN KEY([WID]) REFERENCES [dbo].[OT_WorkReport] ([ID])
GO
ALTER TABLE [dbo].[OT_QuestionnaireItem] WITH CHECK ADD CONSTRAINT [FK_OT_QuestionnaireItem_OT_Questionnaire] FOREIGN KEY([QID]) REFERENCES [dbo].[OT_Questionnaire] ([ID])
GO
ALTER TABLE [dbo].[OT_QuestionnairePeoples] WITH CHECK ADD CONSTRAINT [FK_OT_QuestionnairePeoples_OT_Questionnaire] FOREIGN KEY([QID]) REFERENCES [dbo].[OT_Questionnaire] ([ID])
GO
ALTER TABLE [dbo].[OT_QuestionnairePeoples] WITH CHECK ADD CONSTRAINT [FK_OT_QuestionnairePeoples_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[OT_QuestionnaireResult] WITH CHECK ADD CONSTRAINT [FK_OT_QuestionnaireResult_OT_QuestionnaireItem] FOREIGN KEY([QuestionID]) REFERENCES [dbo].[OT_QuestionnaireItem] ([ID])
GO
ALTER TABLE [dbo].[OT_QuestionnaireResult] WITH CHECK ADD CONSTRAINT [FK_OT_QuestionnaireResult_Sys_User] FOREIGN KEY([Submiter]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[OT_Questionnaire] WITH CHECK ADD CONSTRAINT [FK_OT_Questionnaire_Sys_User] FOREIGN KEY([Creator]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[OT_WorkReport] WITH CHECK ADD CONSTRAINT [FK_OT_WorkReport_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[RM_ChildList] WITH CHECK ADD CONSTRAINT [FK_RM_ChildList_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_ChildList] WITH CHECK ADD CONSTRAINT [FK_RM_ChildList_RM_List1] FOREIGN KEY([ChildListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_Columns] WITH CHECK ADD CONSTRAINT [FK_RM_Columns_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_FieldControl] WITH CHECK ADD CONSTRAINT [FK_RM_FieldControl_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID])
GO
ALTER TABLE [dbo].[RM_FieldControl] WITH CHECK ADD CONSTRAINT [FK_RM_FieldControl_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_FieldControl] WITH CHECK ADD CONSTRAINT [FK_RM_FieldControl_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[RM_FilterItem] WITH CHECK ADD CONSTRAINT [FK_RM_FilterItem_RM_ListFilter] FOREIGN KEY([FilterID]) REFERENCES [dbo].[RM_ListFilter] ([ID])
GO
ALTER TABLE [dbo].[RM_FilterRole] WITH CHECK ADD CONSTRAINT [FK_RM_FilterRole_RM_ListFilter] FOREIGN KEY([FilterID]) REFERENCES [dbo].[RM_ListFilter] ([ID])
GO
ALTER TABLE [dbo].[RM_FilterRole] WITH CHECK ADD CONSTRAINT [FK_RM_FilterRole_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[RM_ListExFuncs] WITH CHECK ADD CONSTRAINT [FK_RM_ListExFuncs_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_ListFilter] WITH CHECK ADD CONSTRAINT [FK_RM_ListFilter_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_List] WITH CHECK ADD CONSTRAINT [FK_RM_List_FD_Forms] FOREIGN KEY([FormID]) REFERENCES [dbo].[FD_Forms] ([ID])
GO
ALTER TABLE [dbo].[RM_List] WITH CHECK ADD CONSTRAINT [FK_RM_List_RM_List] FOREIGN KEY([MainListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[RM_List] WITH CHECK ADD CONSTRAINT [FK_RM_List_Sys_User] FOREIGN KEY([Creator]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[RM_OrderItem] WITH CHECK ADD CONSTRAINT [FK_RM_OrderItem_RM_ListFilter] FOREIGN KEY([FilterID]) REFERENCES [dbo].[RM_ListFilter] ([ID])
GO
ALTER TABLE [dbo].[RM_Report] WITH CHECK ADD CONSTRAINT [FK_RM_Report_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_AutoImportData] WITH CHECK ADD CONSTRAINT [FK_Sys_AutoImportData_FM_DBConnection] FOREIGN KEY([DBConnection]) REFERENCES [dbo].[FM_DBConnection] ([ID])
GO
ALTER TABLE [dbo].[Sys_AutoImportData] WITH CHECK ADD CONSTRAINT [FK_Sys_AutoImportData_Sys_ScheduleSetting] FOREIGN KEY([ScheduleID]) REFERENCES [dbo].[Sys_ScheduleSetting] ([ID])
GO
ALTER TABLE [dbo].[Sys_ChatRecord] WITH CHECK ADD CONSTRAINT [FK_Sys_ChatRecord_Sys_User] FOREIGN KEY([Sender]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_ChatRecord] WITH CHECK ADD CONSTRAINT [FK_Sys_ChatRecord_Sys_User1] FOREIGN KEY([Receiver]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_ImportMap] WITH CHECK ADD CONSTRAINT [FK_Sys_ImportMap_Sys_AutoImportData] FOREIGN KEY([MainID]) REFERENCES [dbo].[Sys_AutoImportData] ([ID])
GO
ALTER TABLE [dbo].[Sys_Message] WITH CHECK ADD CONSTRAINT [FK_Sys_Message_FM_ActivityInstance] FOREIGN KEY([ActivityInstanceID]) REFERENCES [dbo].[FM_ActivityInstance] ([ID])
GO
ALTER TABLE [dbo].[Sys_Message] WITH CHECK ADD CONSTRAINT [FK_Sys_Message_FM_FlowInstance] FOREIGN KEY([FlowInstanceID]) REFERENCES [dbo].[FM_FlowInstance] ([ID])
GO
ALTER TABLE [dbo].[Sys_Message] WITH CHECK ADD CONSTRAINT [FK_Sys_Message_Sys_User] FOREIGN KEY([Sender]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_Message] WITH CHECK ADD CONSTRAINT [FK_Sys_Message_Sys_User1] FOREIGN KEY([Receiver]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_ModuleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_ModuleFunc_Sys_Module] FOREIGN KEY([ModuleID]) REFERENCES [dbo].[Sys_Module] ([ID])
GO
ALTER TABLE [dbo].[Sys_ModuleGroup] WITH CHECK ADD CONSTRAINT [FK_Sys_ModuleGroup_Sys_ModuleGroup] FOREIGN KEY([ParentID]) REFERENCES [dbo].[Sys_ModuleGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_ModuleGroup] WITH CHECK ADD CONSTRAINT [FK_Sys_ModuleGroup_Sys_SubSystem] FOREIGN KEY([SubSysID]) REFERENCES [dbo].[Sys_SubSystem] ([ID])
GO
ALTER TABLE [dbo].[Sys_Module] WITH CHECK ADD CONSTRAINT [FK_Sys_Module_RM_List] FOREIGN KEY([ListID]) REFERENCES [dbo].[RM_List] ([ID])
GO
ALTER TABLE [dbo].[Sys_Module] WITH CHECK ADD CONSTRAINT [FK_Sys_Module_RM_Report] FOREIGN KEY([ReportID]) REFERENCES [dbo].[RM_Report] ([ID])
GO
ALTER TABLE [dbo].[Sys_Module] WITH CHECK ADD CONSTRAINT [FK_Sys_Module_Sys_ModuleGroup] FOREIGN KEY([ModuleGroupID]) REFERENCES [dbo].[Sys_ModuleGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_ProfileGroup] WITH CHECK ADD CONSTRAINT [FK_Sys_ProfileGroup_Sys_ProfileGroup] FOREIGN KEY([ParentID]) REFERENCES [dbo].[Sys_ProfileGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_Profile] WITH CHECK ADD CONSTRAINT [FK_Sys_Profile_Sys_ProfileGroup] FOREIGN KEY([GroupID]) REFERENCES [dbo].[Sys_ProfileGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleFunc_Sys_Module] FOREIGN KEY([ModuleID]) REFERENCES [dbo].[Sys_Module] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleFunc] FOREIGN KEY([FuncID]) REFERENCES [dbo].[Sys_ModuleFunc] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleGroup] FOREIGN KEY([ModuleGroupID]) REFERENCES [dbo].[Sys_ModuleGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleFunc_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleFunc] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleFunc_Sys_SubSystem] FOREIGN KEY([SubSysID]) REFERENCES [dbo].[Sys_SubSystem] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleGroup] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleGroup_Sys_RoleGroup] FOREIGN KEY([ParentID]) REFERENCES [dbo].[Sys_RoleGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleOrg] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleOrg_HR_Organization] FOREIGN KEY([OrganizationID]) REFERENCES [dbo].[HR_Organization] ([ID])
GO
ALTER TABLE [dbo].[Sys_RoleOrg] WITH CHECK ADD CONSTRAINT [FK_Sys_RoleOrg_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[Sys_Role] WITH CHECK ADD CONSTRAINT [FK_Sys_Role_Sys_RoleGroup] FOREIGN KEY([GroupID]) REFERENCES [dbo].[Sys_RoleGroup] ([ID])
GO
ALTER TABLE [dbo].[Sys_ScheduleTaskOwner] WITH CHECK ADD CONSTRAINT [FK_Sys_ScheduleTaskOwner_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[Sys_ScheduleTaskOwner] WITH CHECK ADD CONSTRAINT [FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask] FOREIGN KEY([ScheduleTaskID]) REFERENCES [dbo].[Sys_ScheduleTask] ([ID])
GO
ALTER TABLE [dbo].[Sys_ScheduleTaskOwner] WITH CHECK ADD CONSTRAINT [FK_Sys_ScheduleTaskOwner_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_ScheduleTask] WITH CHECK ADD CONSTRAINT [FK_Sys_ScheduleTask_FM_Flow] FOREIGN KEY([WorkflowID]) REFERENCES [dbo].[FM_Flow] ([ID])
GO
ALTER TABLE [dbo].[Sys_ScheduleTask] WITH CHECK ADD CONSTRAINT [FK_Sys_ScheduleTask_Sys_ScheduleSetting] FOREIGN KEY([ScheduleID]) REFERENCES [dbo].[Sys_ScheduleSetting] ([ID])
GO
ALTER TABLE [dbo].[Sys_UserLogState] WITH CHECK ADD CONSTRAINT [FK_Sys_UserLogState_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_UserRole] WITH CHECK ADD CONSTRAINT [FK_Sys_UserRole_Sys_Role] FOREIGN KEY([RoleID]) REFERENCES [dbo].[Sys_Role] ([ID])
GO
ALTER TABLE [dbo].[Sys_UserRole] WITH CHECK ADD CONSTRAINT [FK_Sys_UserRole_Sys_User] FOREIGN KEY([UserID]) REFERENCES [dbo].[Sys_User] ([ID])
GO
ALTER TABLE [dbo].[Sys_User] WITH CHECK ADD CONSTRAINT [FK_Sys_User_HR_Employee] FOREIGN KEY([EmpID]) REFERENCES [dbo].[HR_Employee] ([ID])
GO
ALTER TABLE [dbo].[Sys_User] WITH CHECK ADD CONSTRAINT [FK_Sys_User_Sys_UserGroup] FOREIGN KEY([GroupID]) REFERENCES [dbo].[Sys_UserGroup] ([ID])
GO

CREATE TABLE [dbo].[MD_Entity](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [ParentEntityID] int NULL,
    [EntityGroupID] int NULL,
    [IsSystem] bit NOT NULL,
    [TableName] nvarchar(MAX) NOT NULL,
    [EntityType] int NOT NULL,
    [ADGroupID] int NULL,
    CONSTRAINT [PK_MD_Entity] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[MD_EntityColumns](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [FieldName] nvarchar(MAX) NOT NULL,
    [DataType] int NOT NULL,
    [FieldLength] int NULL,
    [FloatLength] int NULL,
    [AllowDuplicate] bit NOT NULL,
    [AllowNull] bit NOT NULL,
    [FieldOrder] int NOT NULL,
    [EntityID] int NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [IsContainer] bit NOT NULL,
    [IsKeyCol] bit NOT NULL,
    CONSTRAINT [PK_MD_EntityColumns] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[MD_EntityGroup](
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(MAX) NOT NULL,
    [Description] nvarchar(MAX) NULL,
    [ParentID] int NULL,
    [IsSystem] bit NOT NULL,
    CONSTRAINT [PK_MD_EntityGroup] PRIMARY KEY CLUSTERED ([ID])
)
GO
ALTER TABLE [dbo].[MD_EntityColumns] WITH CHECK ADD CONSTRAINT [FK_MD_EntityColumns_MD_Entity] FOREIGN KEY([EntityID]) REFERENCES [dbo].[MD_Entity] ([ID])
GO
ALTER TABLE [dbo].[MD_EntityGroup] WITH CHECK ADD CONSTRAINT [FK_MD_EntityGroup_MD_EntityGroup] FOREIGN KEY([ParentID]) REFERENCES [dbo].[MD_EntityGroup] ([ID])
GO
ALTER TABLE [dbo].[MD_Entity] WITH CHECK ADD CONSTRAINT [FK_MD_Entity_MD_EntityGroup] FOREIGN KEY([EntityGroupID]) REFERENCES [dbo].[MD_EntityGroup] ([ID])
GO
