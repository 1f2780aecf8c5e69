using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FM_Flow: the forms of the group on show in the flow
    /// list (which a flow and its steps choose from), the flow's form as an object, and Release.
    /// </summary>
    public partial class FM_Flow
    {
        public static IEnumerable<FD_Forms> Forms { get; set; }

        /// <summary>
        /// The flow's form, looked up among the group's forms when not loaded with the flow.
        /// </summary>
        public FD_Forms FD_Form
        {
            get { return FD_Forms ?? (Forms == null ? null : Forms.FirstOrDefault(f => f.ID == FormID)); }
            set
            {
                FD_Forms = value;
                if (value != null) FormID = value.ID;
            }
        }

        /// <summary>
        /// Releases the designed flow, loaded with all its parts (GetFlowByID): its next version
        /// is saved as a copy that instances run on (IsDefine false, FlowDefineID this flow, the
        /// history lists the older copies), with the steps and their settings, the lines between
        /// the copied steps and the flow's people; the flow itself is marked released with that
        /// version. afterReleased gets the error message, if any.
        /// </summary>
        internal void Release(EntityContext context, AfterReleased afterReleased)
        {
            IsReleased = true;
            ReleaseDate = DateTime.Now;
            Version++;

            FM_Flow copy = Copy(this);
            copy.IsDefine = false;
            copy.IsReleased = true;
            copy.FlowDefineID = ID;
            context.FM_Flows.Add(copy);

            var elements = new Dictionary<int, FM_Elements>();
            foreach (FM_Elements e in FM_Elements)
            {
                FM_Elements ce = Copy(e);
                ce.FM_Flow = copy;
                copy.FM_Elements.Add(ce);
                elements[e.ID] = ce;
                foreach (FM_ActivityProperty p in e.FM_ActivityProperty)
                {
                    FM_ActivityProperty cp = Copy(p);
                    cp.FM_Elements = ce;
                    ce.FM_ActivityProperty.Add(cp);
                    foreach (FM_ActivityPeople people in p.FM_ActivityPeople)
                    {
                        FM_ActivityPeople cpeople = Copy(people);
                        cpeople.FM_ActivityProperty = cp;
                        cp.FM_ActivityPeople.Add(cpeople);
                        foreach (FM_ActivityPeopleDetail d in people.FM_ActivityPeopleDetail)
                        {
                            FM_ActivityPeopleDetail cd = Copy(d);
                            cd.FM_ActivityPeople = cpeople;
                            cpeople.FM_ActivityPeopleDetail.Add(cd);
                        }
                    }
                    foreach (FM_TaskTimeout t in p.FM_TaskTimeout)
                    {
                        FM_TaskTimeout ct = Copy(t);
                        ct.FM_ActivityProperty = cp;
                        cp.FM_TaskTimeout.Add(ct);
                        foreach (FM_TimeoutHandler h in t.FM_TimeoutHandler)
                        {
                            FM_TimeoutHandler ch = Copy(h);
                            ch.FM_TaskTimeout = ct;
                            ct.FM_TimeoutHandler.Add(ch);
                        }
                    }
                    foreach (FM_ActivityCustomActions a in p.FM_ActivityCustomActions)
                    {
                        FM_ActivityCustomActions ca = Copy(a);
                        ca.FM_ActivityProperty = cp;
                        cp.FM_ActivityCustomActions.Add(ca);
                    }
                }
                foreach (FM_ActivityFormContainerVisible v in e.FM_ActivityFormContainerVisible)
                {
                    FM_ActivityFormContainerVisible cv = Copy(v);
                    cv.FM_Elements = ce;
                    ce.FM_ActivityFormContainerVisible.Add(cv);
                }
                foreach (FM_ActivityFormControlEditable c in e.FM_ActivityFormControlEditable)
                {
                    FM_ActivityFormControlEditable cc = Copy(c);
                    cc.FM_Elements = ce;
                    ce.FM_ActivityFormControlEditable.Add(cc);
                }
                foreach (FM_WaitActivityProp w in e.FM_WaitActivityProp)
                {
                    FM_WaitActivityProp cw = Copy(w);
                    cw.FM_Elements = ce;
                    ce.FM_WaitActivityProp.Add(cw);
                }
                foreach (FM_AdapterProp a in e.FM_AdapterProp)
                {
                    FM_AdapterProp ca = Copy(a);
                    ca.FM_Elements = ce;
                    ce.FM_AdapterProp.Add(ca);
                    foreach (FM_AdapterMapping m in a.FM_AdapterMapping)
                    {
                        FM_AdapterMapping cm = Copy(m);
                        cm.FM_AdapterProp = ca;
                        ca.FM_AdapterMapping.Add(cm);
                    }
                    foreach (FM_WSParam w in a.FM_WSParam)
                    {
                        FM_WSParam cw = Copy(w);
                        cw.FM_AdapterProp = ca;
                        ca.FM_WSParam.Add(cw);
                    }
                }
            }
            foreach (FM_Lines l in FM_Lines)
            {
                FM_Elements start, end;
                if (!elements.TryGetValue(l.StartElement, out start) || !elements.TryGetValue(l.EndElement, out end)) continue;
                FM_Lines cl = Copy(l);
                cl.FM_Flow = copy;
                cl.FM_Elements = start;
                cl.FM_Elements1 = end;
                copy.FM_Lines.Add(cl);
            }
            foreach (FM_FlowPeople p in FM_FlowPeople)
            {
                FM_FlowPeople cp = Copy(p);
                cp.FM_Flow = copy;
                copy.FM_FlowPeople.Add(cp);
            }

            context.SubmitChanges(so =>
            {
                var args = new FlowReleaseEventArgs();
                if (so.HasError)
                {
                    args.ErrMsg = so.Error.Message;
                    so.MarkErrorAsHandled();
                    context.RejectChanges();
                }
                afterReleased(this, args);
            }, null);
        }

        /// <summary>
        /// A new entity with the data members of the given one, its key left at 0.
        /// </summary>
        private static T Copy<T>(T source) where T : Entity, new()
        {
            var copy = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (p.CanWrite && p.IsDefined(typeof(DataMemberAttribute), true) && p.Name != "ID")
                {
                    p.SetValue(copy, p.GetValue(source, null), null);
                }
            }
            return copy;
        }
    }
}
