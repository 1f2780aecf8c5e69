using System.Collections.Generic;
using System.Linq;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FM_ActivityProperty: the lists the step dialog chooses
    /// from (the defined flows, bound by the flow list, and the importances), the importance and
    /// form as objects, and the step's actor row, copy row and timeout row, each created with the
    /// property when it has none yet (a new step's property starts without them).
    /// </summary>
    public partial class FM_ActivityProperty
    {
        /// <summary>
        /// Every defined flow (the flow list binds the context's flows here); a sub-flow step picks
        /// the flow it starts from them.
        /// </summary>
        public static IEnumerable<FM_Flow> Flows { get; set; }

        /// <summary>
        /// The message importances (Sys_Message.Importance): 1 low, 2 normal, 3 high.
        /// </summary>
        public static readonly List<IDName> Importances = new List<IDName>
        {
            new IDName { ID = 1, Name = "低" },
            new IDName { ID = 2, Name = "普通" },
            new IDName { ID = 3, Name = "高" }
        };

        public IDName ImportanceObject
        {
            get { return Importances.FirstOrDefault(i => i.ID == Important); }
            set { if (value != null) Important = value.ID; }
        }

        /// <summary>
        /// The step's form, looked up among the forms of the flow's group when not loaded with it.
        /// </summary>
        public FD_Forms FD_Form
        {
            get { return FD_Forms ?? (FM_Flow.Forms == null ? null : FM_Flow.Forms.FirstOrDefault(f => f.ID == FormID)); }
            set
            {
                FD_Forms = value;
                if (value != null) FormID = value.ID;
            }
        }

        /// <summary>
        /// The people who handle the step (IsActor).
        /// </summary>
        public FM_ActivityPeople ActPeople
        {
            get { return GetPeople(true); }
        }

        /// <summary>
        /// The people the step's task is copied to.
        /// </summary>
        public FM_ActivityPeople CCPeople
        {
            get { return GetPeople(false); }
        }

        public FM_TaskTimeout TaskTimeout
        {
            get
            {
                var timeout = FM_TaskTimeout.FirstOrDefault();
                if (timeout == null)
                {
                    timeout = new FM_TaskTimeout { FM_ActivityProperty = this, HandleType = 0 };
                    FM_TaskTimeout.Add(timeout);
                }
                return timeout;
            }
        }

        private FM_ActivityPeople GetPeople(bool isActor)
        {
            var people = FM_ActivityPeople.FirstOrDefault(p => p.IsActor == isActor);
            if (people == null)
            {
                people = new FM_ActivityPeople { FM_ActivityProperty = this, IsActor = isActor };
                FM_ActivityPeople.Add(people);
            }
            return people;
        }
    }
}
