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
    RETURN (SELECT CASE WHEN [SubSysID] IS NOT NULL OR [ParentID] IS NULL THEN [SubSysID] ELSE dbo.GetSubSysID([ParentID]) END)
            FROM [dbo].[Sys_ModuleGroup] WHERE [ID] = @GroupID)
END
GO
