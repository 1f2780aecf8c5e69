-- The rest of the schema, after Tables.sql: the functions that the server's SQL calls, and the
-- rows that must exist before the first login.

-- 1 when organization @OrgID is @ParentID or lies below it (HR_Organization.ParentID chain).
CREATE FUNCTION [dbo].[IsBelongToOrg](@OrgID int, @ParentID int)
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @OrgID IS NULL OR @ParentID IS NULL THEN 0
                WHEN @OrgID = @ParentID THEN 1
                ELSE dbo.IsBelongToOrg((SELECT [ParentID] FROM [dbo].[HR_Organization] WHERE [ID] = @OrgID), @ParentID) END)
END
GO

-- 1 when organization @OrgID, or one above it, is in @OrgIDs, a list written ",3,7," (the
-- callers pass ',' + SessionHelper.CurrentUserOrgs, whose ids each end with a comma).
CREATE FUNCTION [dbo].[IsBelongToOrgs](@OrgID int, @OrgIDs nvarchar(max))
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @OrgID IS NULL OR @OrgIDs IS NULL THEN 0
                WHEN CHARINDEX(',' + CONVERT(nvarchar(20), @OrgID) + ',', @OrgIDs) > 0 THEN 1
                ELSE dbo.IsBelongToOrgs((SELECT [ParentID] FROM [dbo].[HR_Organization] WHERE [ID] = @OrgID), @OrgIDs) END)
END
GO

-- 1 when position @PosID is @ParentID or lies below it (HR_Position.ParentID chain).
CREATE FUNCTION [dbo].[IsBelongToPos](@PosID int, @ParentID int)
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @PosID IS NULL OR @ParentID IS NULL THEN 0
                WHEN @PosID = @ParentID THEN 1
                ELSE dbo.IsBelongToPos((SELECT [ParentID] FROM [dbo].[HR_Position] WHERE [ID] = @PosID), @ParentID) END)
END
GO

-- 1 when module group @GroupID is @ParentID or lies below it (Sys_ModuleGroup.ParentID chain).
CREATE FUNCTION [dbo].[IsBelongToGroup](@GroupID int, @ParentID int)
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @GroupID IS NULL OR @ParentID IS NULL THEN 0
                WHEN @GroupID = @ParentID THEN 1
                ELSE dbo.IsBelongToGroup((SELECT [ParentID] FROM [dbo].[Sys_ModuleGroup] WHERE [ID] = @GroupID), @ParentID) END)
END
GO

-- The subsystem a module group belongs to: its own SubSysID, else its parent group's.
CREATE FUNCTION [dbo].[GetSubSysID](@GroupID int)
RETURNS int
AS
BEGIN
    RETURN (SELECT CASE WHEN [SubSysID] IS NOT NULL OR [ParentID] IS NULL THEN [SubSysID] ELSE dbo.GetSubSysID([ParentID]) END
            FROM [dbo].[Sys_ModuleGroup] WHERE [ID] = @GroupID)
END
GO

-- The organization whose holiday calendar (Sys_Calendar rows) applies to organization @OrgID:
-- itself or the nearest above it that has one; 0 when none has (the rows without an organization
-- apply then). UserMan.GetCalendarSettingOrgID (the service's task timeouts) asks for both.
CREATE FUNCTION [dbo].[CalendarOrg](@OrgID int)
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @OrgID IS NULL THEN 0
                WHEN EXISTS (SELECT [ID] FROM [dbo].[Sys_Calendar] WHERE [OrgID] = @OrgID) THEN @OrgID
                ELSE dbo.CalendarOrg((SELECT [ParentID] FROM [dbo].[HR_Organization] WHERE [ID] = @OrgID)) END)
END
GO

-- The same for the working hours (Sys_WorkTime rows).
CREATE FUNCTION [dbo].[WorkTimeSettingOrg](@OrgID int)
RETURNS int
AS
BEGIN
    RETURN (CASE WHEN @OrgID IS NULL THEN 0
                WHEN EXISTS (SELECT [ID] FROM [dbo].[Sys_WorkTime] WHERE [OrgID] = @OrgID) THEN @OrgID
                ELSE dbo.WorkTimeSettingOrg((SELECT [ParentID] FROM [dbo].[HR_Organization] WHERE [ID] = @OrgID)) END)
END
GO

-- The organization types and employee types the domain sync (the service's AutoSychnDomain)
-- gives: 集团 1, 分公司 2, 部门 3, 公司 4 by the OU's name; 正式 (EmployeeType.Formal) and 离职
-- (EmployeeType.Dismission, 4, which the employee lists leave out); the genders 男 1 and 女 2
-- (the IM client's contact icons by 1 and 2).
SET IDENTITY_INSERT [dbo].[AD_OrganizationType] ON
INSERT [dbo].[AD_OrganizationType] ([ID], [Name], [Description], [Forbidden]) VALUES (1, N'集团', NULL, 0)
INSERT [dbo].[AD_OrganizationType] ([ID], [Name], [Description], [Forbidden]) VALUES (2, N'分公司', NULL, 0)
INSERT [dbo].[AD_OrganizationType] ([ID], [Name], [Description], [Forbidden]) VALUES (3, N'部门', NULL, 0)
INSERT [dbo].[AD_OrganizationType] ([ID], [Name], [Description], [Forbidden]) VALUES (4, N'公司', NULL, 0)
SET IDENTITY_INSERT [dbo].[AD_OrganizationType] OFF
SET IDENTITY_INSERT [dbo].[AD_EmpType] ON
INSERT [dbo].[AD_EmpType] ([ID], [Name], [Description], [Forbidden]) VALUES (1, N'正式', NULL, 0)
INSERT [dbo].[AD_EmpType] ([ID], [Name], [Description], [Forbidden]) VALUES (4, N'离职', NULL, 0)
SET IDENTITY_INSERT [dbo].[AD_EmpType] OFF
SET IDENTITY_INSERT [dbo].[AD_Gender] ON
INSERT [dbo].[AD_Gender] ([ID], [Name], [Description], [Forbidden]) VALUES (1, N'男', NULL, 0)
INSERT [dbo].[AD_Gender] ([ID], [Name], [Description], [Forbidden]) VALUES (2, N'女', NULL, 0)
SET IDENTITY_INSERT [dbo].[AD_Gender] OFF
GO

-- The administrator (user 1; the code treats user IDs above 1 as ordinary users) in the default
-- user group 1 (the service puts users it creates from the domain there). The password is empty:
-- SecurityHelper.EncryptString("").
SET IDENTITY_INSERT [dbo].[Sys_UserGroup] ON
INSERT [dbo].[Sys_UserGroup] ([ID], [Name], [ParentID], [Description]) VALUES (1, N'系统用户', NULL, NULL)
SET IDENTITY_INSERT [dbo].[Sys_UserGroup] OFF
SET IDENTITY_INSERT [dbo].[Sys_User] ON
INSERT [dbo].[Sys_User] ([ID], [Number], [Name], [Password], [PwdChangeDate], [PwdExpireDays], [Forbidden], [Description], [GroupID])
VALUES (1, N'admin', N'系统管理员', 0x6F7354B653F34DEF3C15E26DE63789DF, NULL, 0, 0, NULL, 1)
SET IDENTITY_INSERT [dbo].[Sys_User] OFF
GO

-- Module groups the client opens by ID: 18 holds the reports (ReportList), 24 the lists
-- (ListDesign); the main menu shows neither's subgroups. Both belong to subsystem 1.
SET IDENTITY_INSERT [dbo].[Sys_SubSystem] ON
INSERT [dbo].[Sys_SubSystem] ([ID], [Name]) VALUES (1, N'系统')
SET IDENTITY_INSERT [dbo].[Sys_SubSystem] OFF
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] ON
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (18, NULL, N'报表', 1, 18)
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (24, NULL, N'列表', 1, 24)
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] OFF
GO

-- The client's screens that its main menu opens by class name (MainPage.LoadTab creates ClassName
-- with the tab's EntityContext), and the supply-chain module, which MainPage loads as a business
-- module: Assembly "XAP;assembly" names its Sys_BizSys XAP and the assembly beside the client.
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] ON
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (40, NULL, N'个人办公', 1, 40)
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (41, NULL, N'供应链', 1, 41)
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] OFF
SET IDENTITY_INSERT [dbo].[Sys_Module] ON
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (401, N'我的草稿', 40, N'EVTARIA.BPMN.MyCenter.MyDrafts', 0, 1, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (402, N'我的已办', 40, N'EVTARIA.BPMN.MyCenter.MyHandledForms', 0, 2, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (403, N'流程监控', 40, N'EVTARIA.BPMN.MyCenter.MyManagedFlows', 0, 3, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (404, N'我的委托', 40, N'EVTARIA.BPMN.MyCenter.MyDelegates', 0, 4, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (405, N'委托给我的', 40, N'EVTARIA.BPMN.MyCenter.MyDelegatedList', 0, 5, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (406, N'文档管理', 40, N'EVTARIA.BPMN.Document.DocumentList', 0, 6, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (407, N'通知公告', 40, N'EVTARIA.BPMN.Document.NoticeList', 0, 7, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (408, N'问卷调查', 40, N'EVTARIA.BPMN.Other.QuestionnaireList', 0, 8, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (409, N'我的周报', 40, N'EVTARIA.BPMN.Other.WorkReportList', 0, 9, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (410, N'下属周报', 40, N'EVTARIA.BPMN.Other.SubWeekReportList', 0, 10, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ModuleOrder], [Assembly]) VALUES (411, N'存货盘点', 41, N'EVTARIA.SCM.InventoryAnalysis', 0, 1, N'EVTARIA.SCM.xap;EVTARIA.SCM')
SET IDENTITY_INSERT [dbo].[Sys_Module] OFF
-- Module 1, the desktop, which MainPage opens by itself, and the administration (subsystem 2, the
-- only one the administrator's menu shows). A module that needs permission shows to a user whose
-- roles grant its ViewList function; its other functions are the toolbar commands that
-- RightHelper.DoFuncValid enables.
SET IDENTITY_INSERT [dbo].[Sys_SubSystem] ON
INSERT [dbo].[Sys_SubSystem] ([ID], [Name]) VALUES (2, N'系统管理')
SET IDENTITY_INSERT [dbo].[Sys_SubSystem] OFF
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] ON
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (2, NULL, N'系统管理', 2, 2)
INSERT [dbo].[Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES (3, NULL, N'流程与表单', 2, 3)
SET IDENTITY_INSERT [dbo].[Sys_ModuleGroup] OFF
SET IDENTITY_INSERT [dbo].[Sys_Module] ON
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (1, N'我的桌面', 40, N'EVTARIA.BPMN.BaseData.MsgCenter', 0, NULL, 0, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (10, N'用户管理', 2, N'EVTARIA.BPMN.BaseData.SysUser', 1, NULL, 10, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (11, N'角色管理', 2, N'EVTARIA.BPMN.BaseData.SysRole', 1, NULL, 11, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (12, N'部门管理', 2, N'EVTARIA.BPMN.BaseData.Organization', 1, NULL, 12, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (13, N'职位管理', 2, N'EVTARIA.BPMN.BaseData.Position', 1, NULL, 13, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (14, N'职级管理', 2, N'EVTARIA.BPMN.BaseData.JobLevelList', 1, NULL, 14, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (15, N'辅助资料', 2, N'EVTARIA.BPMN.BaseData.AssistantData', 1, NULL, 15, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (16, N'自动编号', 2, N'EVTARIA.BPMN.BaseData.AutoNumList', 1, NULL, 16, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (17, N'系统设置', 2, N'EVTARIA.BPMN.BaseData.SysProfile', 1, NULL, 17, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (18, N'系统初始化', 2, N'EVTARIA.BPMN.BaseData.SysInit', 1, NULL, 18, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (19, N'模块排序', 2, N'EVTARIA.BPMN.BaseData.ModuleOrder', 1, NULL, 19, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (20, N'流程设计', 3, N'EVTARIA.BPMN.Define.FlowList', 1, NULL, 20, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (21, N'实体设计', 3, N'EVTARIA.BPMN.Define.EntityDesign', 1, NULL, 21, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (22, N'一览表设计', 3, N'EVTARIA.BPMN.Define.ListDesign', 1, NULL, 22, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (23, N'报表管理', 3, N'EVTARIA.BPMN.Define.ReportList', 1, NULL, 23, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (24, N'计划设置', 3, N'EVTARIA.BPMN.Define.ScheduleSettingList', 1, NULL, 24, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (25, N'计划任务', 3, N'EVTARIA.BPMN.Define.ScheduleTaskList', 1, NULL, 25, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (26, N'集成设置', 3, N'EVTARIA.BPMN.Define.IntegerSettingList', 1, NULL, 26, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (27, N'业务字典', 2, N'EVTARIA.BPMN.BaseData.BuziBaseDataList', 1, NULL, 27, NULL, NULL, NULL)
INSERT [dbo].[Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon], [Assembly], [ListID]) VALUES (28, N'表单设计', 3, N'EVTARIA.BPMN.Define.FormDesigner', 1, NULL, 28, NULL, NULL, NULL)
SET IDENTITY_INSERT [dbo].[Sys_Module] OFF
SET IDENTITY_INSERT [dbo].[Sys_ModuleFunc] ON
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (1, N'查询', 10, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (2, N'新建分组', 10, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (3, N'编辑分组', 10, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (4, N'删除分组', 10, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (5, N'新建', 10, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (6, N'编辑', 10, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (7, N'删除', 10, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (8, N'查询', 11, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (9, N'新建分组', 11, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (10, N'编辑分组', 11, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (11, N'删除分组', 11, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (12, N'新建', 11, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (13, N'编辑', 11, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (14, N'删除', 11, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (15, N'查询', 12, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (16, N'新建', 12, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (17, N'删除', 12, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (18, N'保存', 12, N'允许保存', N'Save')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (19, N'组织架构图', 12, N'允许组织架构图', N'OrgChart')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (20, N'查询', 13, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (21, N'新建', 13, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (22, N'删除', 13, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (23, N'保存', 13, N'允许保存', N'Save')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (24, N'查询', 14, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (25, N'查询', 15, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (26, N'新建分组', 15, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (27, N'编辑分组', 15, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (28, N'删除分组', 15, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (29, N'新建', 15, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (30, N'删除', 15, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (31, N'保存', 15, N'允许保存', N'Save')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (32, N'查询', 16, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (33, N'保存', 16, N'允许保存', N'Save')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (34, N'查询', 17, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (35, N'查询', 18, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (36, N'查询', 19, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (37, N'查询', 20, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (38, N'查询', 21, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (39, N'新建分组', 21, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (40, N'编辑分组', 21, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (41, N'删除分组', 21, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (42, N'新建', 21, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (43, N'编辑', 21, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (44, N'删除', 21, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (45, N'复制到', 21, N'允许复制到', N'CopyTo')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (46, N'导入', 21, N'允许导入', N'Import')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (47, N'导入实体', 21, N'允许导入实体', N'ImportEntity')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (48, N'查询', 22, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (49, N'新建分组', 22, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (50, N'编辑分组', 22, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (51, N'删除分组', 22, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (52, N'新建', 22, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (53, N'编辑', 22, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (54, N'删除', 22, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (55, N'复制', 22, N'允许复制', N'Copy')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (56, N'预览', 22, N'允许预览', N'Preview')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (57, N'查询', 23, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (58, N'新建分组', 23, N'允许新建分组', N'NewGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (59, N'编辑分组', 23, N'允许编辑分组', N'EditGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (60, N'删除分组', 23, N'允许删除分组', N'DeleteGroup')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (61, N'新建', 23, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (62, N'属性', 23, N'允许属性', N'EditProp')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (63, N'编辑', 23, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (64, N'删除', 23, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (65, N'查询', 24, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (66, N'查询', 25, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (67, N'新建', 25, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (68, N'编辑', 25, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (69, N'删除', 25, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (70, N'查询', 26, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (71, N'新建', 26, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (72, N'编辑', 26, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (73, N'删除', 26, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (74, N'新建', 20, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (75, N'保存', 20, N'允许保存', N'Save')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (76, N'删除', 20, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (77, N'发布', 20, N'允许发布', N'ReleaseFlow')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (78, N'历史版本', 20, N'允许历史版本', N'FlowHistory')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (79, N'导出', 20, N'允许导出', N'CopyTo')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (80, N'导入', 20, N'允许导入', N'Import')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (81, N'新建', 24, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (82, N'编辑', 24, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (83, N'删除', 24, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (84, N'查询', 27, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (85, N'编辑', 27, N'允许编辑', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (86, N'查询', 28, N'允许查询', N'ViewList')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (87, N'新建', 28, N'允许新建', N'New')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (88, N'设计', 28, N'允许设计', N'Edit')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (89, N'设置', 28, N'允许设置', N'EditProp')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (90, N'删除', 28, N'允许删除', N'Delete')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (91, N'导出', 28, N'允许导出', N'CopyTo')
INSERT [dbo].[Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES (92, N'导入', 28, N'允许导入', N'Import')
SET IDENTITY_INSERT [dbo].[Sys_ModuleFunc] OFF
SET IDENTITY_INSERT [dbo].[Sys_BizSys] ON
INSERT [dbo].[Sys_BizSys] ([ID], [XapName], [VerNon]) VALUES (1, N'EVTARIA.SCM.xap', N'1.0')
SET IDENTITY_INSERT [dbo].[Sys_BizSys] OFF
GO

-- The settings the code reads by ID (ProfileMan, EmailUtil, SMSUtil, TriggerEventHelper,
-- UserLogMan, SessionHelper, the service, EVTARIA.BPMN.Business's INV rules), with their groups. The trigger events
-- (46, 47) are the rules of 005: bin/EVTARIA.BPMN.Business.dll, class INVBusinessRule, which
-- inherits the OA rules.
SET IDENTITY_INSERT [dbo].[Sys_ProfileGroup] ON
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (1, N'系统设置', NULL)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (2, N'邮件设置', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (4, N'触发事件', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (5, N'短信设置', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (7, N'附件设置', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (10, N'域用户同步', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (300000, N'进销存', NULL)
SET IDENTITY_INSERT [dbo].[Sys_ProfileGroup] OFF
SET IDENTITY_INSERT [dbo].[Sys_Profile] ON
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1, N'发件人', NULL, N'', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (2, N'发件人地址', NULL, N'', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (4, N'SMTP服务器', NULL, N'', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (5, N'用户名', NULL, N'', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (6, N'密码', NULL, N'', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (7, N'使用SSL', NULL, N'0', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (8, N'删除邮件副本', NULL, N'0', 0, 0, 1, 2)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (46, N'触发事件程序集', NULL, N'EVTARIA.BPMN.Business.dll', 0, 0, 1, 4)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (47, N'触发事件类名', NULL, N'EVTARIA.BPMN.Business.INVBusinessRule', 0, 0, 1, 4)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (48, N'短信用户名', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (50, N'短信密码', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (51, N'聊天记录保留月数', NULL, N'', 0, 0, 1, 1)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (52, N'附件存入数据库', NULL, N'1', 0, 0, 1, 7)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (53, N'附件文件夹', NULL, N'', 0, 0, 1, 7)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (56, N'登录日志保留月数', NULL, N'', 0, 0, 1, 1)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (57, N'记录登录日志', NULL, N'1', 0, 0, 1, 1)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1001, N'自动同步域用户', NULL, N'0', 0, 0, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1002, N'域', NULL, N'', 0, 0, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1003, N'域帐号', NULL, N'', 0, 0, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1004, N'域密码', NULL, N'', 0, 0, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1005, N'根节点', NULL, N'', 0, 0, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1006, N'上次同步时间', NULL, N'', 0, 1, 1, 10)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1007, N'短信网关类型', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1010, N'短信网关', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (1011, N'短信签名', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (2000, N'使用用户签名', NULL, N'0', 0, 0, 1, 1)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (2100, N'发送生日短信', NULL, N'0', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (2101, N'生日短信模板', NULL, N'', 0, 0, 1, 5)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (300000, N'启用日期', NULL, N'', 0, 0, 1, 300000)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (300001, N'已启用', NULL, N'0', 0, 0, 1, 300000)
SET IDENTITY_INSERT [dbo].[Sys_Profile] OFF
GO

-- The system's assistant data (AssistantData: department types and the like), kept on the
-- assistant data screen: the lookup tables of HR and documents, registered as system assistant
-- entities (EntityType 1) in one group.
SET IDENTITY_INSERT [dbo].[AD_Group] ON
INSERT [dbo].[AD_Group] ([ID], [Name], [ParentID]) VALUES (1, N'系统资料', NULL)
SET IDENTITY_INSERT [dbo].[AD_Group] OFF
SET IDENTITY_INSERT [dbo].[MD_Entity] ON
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (11, N'学历', 1, N'AD_Education', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (12, N'员工类型', 1, N'AD_EmpType', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (13, N'性别', 1, N'AD_Gender', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (14, N'职务', 1, N'AD_Job', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (15, N'婚姻状况', 1, N'AD_Married', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (16, N'部门类型', 1, N'AD_OrganizationType', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (86, N'文件类型', 1, N'AD_FileType', 1, 1)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES (18, N'会审意见', 1, N'AD_JointHearingOperation', 1, 1)
SET IDENTITY_INSERT [dbo].[MD_Entity] OFF
GO

-- The system's entities that a field references by their ID (its data type): organisation 20, position
-- 26, employee 27 (CommonHelper.IsHREntity), folder 88; and the attachment owners 89 (documents) and 103
-- (notices). Their key columns are what the quick query (WebService/ReadServerData) shows of a record.
SET IDENTITY_INSERT [dbo].[MD_Entity] ON
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (20, N'部门', 1, N'HR_Organization', 0)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (26, N'职位', 1, N'HR_Position', 0)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (27, N'员工', 1, N'HR_Employee', 0)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (88, N'文件夹', 1, N'DM_Folder', 0)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (89, N'文档', 1, N'DM_File', 0)
INSERT [dbo].[MD_Entity] ([ID], [Name], [IsSystem], [TableName], [EntityType]) VALUES (103, N'公告', 1, N'DM_Notice', 0)
SET IDENTITY_INSERT [dbo].[MD_Entity] OFF
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'编号', N'Number', 2, 50, 0, 0, 1, 20, 0, 1)
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'名称', N'Name', 2, 50, 1, 0, 2, 20, 0, 1)
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'名称', N'Name', 2, 50, 1, 0, 1, 26, 0, 1)
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'工号', N'Number', 2, 50, 0, 0, 1, 27, 0, 1)
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'姓名', N'Name', 2, 50, 1, 0, 2, 27, 0, 1)
INSERT [dbo].[MD_EntityColumns] ([Name], [FieldName], [DataType], [FieldLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [IsContainer], [IsKeyCol]) VALUES (N'名称', N'Name', 2, 50, 1, 0, 1, 88, 0, 1)
GO
