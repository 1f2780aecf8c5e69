using System;
using System.Linq;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

/// <summary>
/// Users and flows made as the client's user and flow designer screens save them (linked into the test
/// projects that start flows: Server.Tests' engine tests, Web.Tests' form pages).
/// </summary>
internal static class FlowBuilder
{
    internal static int NewUser(Entities ctx, string name)
    {
        var user = new Sys_User { Number = "E" + Guid.NewGuid().ToString("N").Substring(0, 8), Name = name, Password = SecurityHelper.EncryptString("1"), GroupID = 1 };
        ctx.Sys_User.AddObject(user);
        ctx.SaveChanges();
        return user.ID;
    }

    /// <summary>A released flow with its start element, on the given form (else a new one on entity 1).</summary>
    internal static FM_Flow NewFlow(Entities ctx, FD_Forms form = null)
    {
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        form = form ?? new FD_Forms { Name = "表单" + tag, Creator = 1, CreateDate = DateTime.Now, EntityID = 1, GroupID = 1 };
        var flow = new FM_Flow { Number = "F" + tag, Name = "流程" + tag, FD_Forms = form, Creator = 1, CreateDate = DateTime.Now, GroupID = 1, IsDefine = true, IsReleased = true, Version = 1 };
        ctx.FM_Flow.AddObject(flow);
        Element(flow, "开始", ActivityType.Start);
        return flow;
    }

    internal static FM_Elements Element(FM_Flow flow, string name, ActivityType type)
    {
        return new FM_Elements { Name = name, ElementType = (int)type, FM_Flow = flow };
    }

    internal static FM_Elements StartElement(FM_Flow flow)
    {
        return flow.FM_Elements.Single(e => e.ElementType == (int)ActivityType.Start);
    }

    /// <summary>A step whose tasks go to the given users and that ends as endMode/count say.</summary>
    internal static FM_Elements Dialog(FM_Flow flow, string name, ActivityEndMode endMode, int count, params int[] actors)
    {
        var element = Element(flow, name, ActivityType.Activity);
        var property = new FM_ActivityProperty
        {
            Name = name, FD_Forms = flow.FD_Forms, Subject = "请审批", Important = 1, CalcMode = (int)endMode, HandlerCount = count,
            RollbackName = "退回", RejectName = "否决", SuspendName = "暂停", AgreementName = "同意", FM_Elements = element,
            ShowAgreement = true, ShowRollback = true, ShowReject = true
        };
        // The designer keeps two people rows for a step: its actors and those it sends copies to.
        new FM_ActivityPeople { IsActor = false, FM_ActivityProperty = property };
        var people = new FM_ActivityPeople { IsActor = true, FM_ActivityProperty = property };
        foreach (int actor in actors)
        {
            people.FM_ActivityPeopleDetail.Add(new FM_ActivityPeopleDetail { UserID = actor });
        }
        return element;
    }

    internal static void Line(FM_Flow flow, FM_Elements from, FM_Elements to, string condition = null)
    {
        new FM_Lines { FM_Flow = flow, FM_Elements = from, FM_Elements1 = to, Condition = condition };
    }

    /// <summary>Saves the definition; it is its own released version (FlowDefineID names it).</summary>
    internal static int Save(Entities ctx, FM_Flow flow)
    {
        ctx.SaveChanges();
        flow.FlowDefineID = flow.ID;
        ctx.SaveChanges();
        return flow.ID;
    }
}
