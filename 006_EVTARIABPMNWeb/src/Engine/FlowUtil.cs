// The workflow engine's entry points, as the server code calls them (UserMan, AttachmentMan,
// AdapterUtil, EntityService.5; FM_ActivityInstance and 012's service too). Declarations only, so
// that their callers build: the engine itself is the issue "Workflow engine", which writes these.
using System;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Engine
{
    public static class FlowUtil
    {
        private static NotImplementedException Pending()
        {
            return new NotImplementedException("The workflow engine is not written yet.");
        }

        /// <summary>The entity-design context that expressions read field definitions from.</summary>
        public static EntityDesignEntities EntityOjbContext
        {
            get { throw Pending(); }
        }

        public static FM_FlowInstance StartFlow(Entities objContext, int flowId, int entityId, int bizId, int userId, bool isDraft = false, int? parentFlowInstanceId = null)
        {
            throw Pending();
        }

        public static void RunFlow(Entities objContext, int taskId, int userId, bool isDraft, string comment = null, int operation = 0)
        {
            throw Pending();
        }

        public static void SuspendFlowByFlowInstanceId(Entities objContext, int flowInstanceId, int userId)
        {
            throw Pending();
        }

        public static string ResumeFlowByFlowInstanceId(Entities objContext, int flowInstanceId, int userId, int bizId, string newHandlers)
        {
            throw Pending();
        }

        public static void TerminateFlow(Entities objContext, int flowInstanceId, int userId)
        {
            throw Pending();
        }
    }
}
