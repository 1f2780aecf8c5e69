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
SET IDENTITY_INSERT [dbo].[Sys_BizSys] ON
INSERT [dbo].[Sys_BizSys] ([ID], [XapName], [VerNon]) VALUES (1, N'EVTARIA.SCM.xap', N'1.0')
SET IDENTITY_INSERT [dbo].[Sys_BizSys] OFF
GO

-- The settings the code reads by ID (ProfileMan, EmailUtil, SMSUtil, TriggerEventHelper,
-- UserLogMan, SessionHelper, the service, 005's INV rules), with their groups. The trigger events
-- (46, 47) are the rules of 005: bin/EVTARIA.BPMN.Business.dll, class INVBusinessRule, which
-- inherits the OA rules.
SET IDENTITY_INSERT [dbo].[Sys_ProfileGroup] ON
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (1, N'系统设置', NULL)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (2, N'邮件设置', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (4, N'触发事件', 1)
INSERT [dbo].[Sys_ProfileGroup] ([ID], [Name], [ParentID]) VALUES (5, N'短信设置', 1)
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
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (52, N'附件存入文件夹', NULL, N'0', 0, 0, 1, 1)
INSERT [dbo].[Sys_Profile] ([ID], [Name], [Description], [Value], [DataType], [IsReadOnly], [IsVisible], [GroupID]) VALUES (53, N'附件文件夹', NULL, N'', 0, 0, 1, 1)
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
