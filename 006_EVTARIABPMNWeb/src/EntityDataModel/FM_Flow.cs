namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using EVTARIA.BPMN.Web.AppGlobalResources;
    using EVTARIA.BPMN.Web.Common;
    using EVTARIA.BPMN.Web.Enum;
    using System;
    using System.ComponentModel;
    using System.ServiceModel.DomainServices.Server;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    public partial class FM_Flow : EntityObject
    {
        #region 内部使用的方法
        
        /// <summary>
        /// 流程启动
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entityId"></param>
        /// <param name="bizId"></param>
        /// <param name="starter"></param>
        /// <returns></returns>
        internal FM_FlowInstance Start(Entities objContext, int entityId, int bizId, int starter, int? parentInstanceId)
        {
            //获取开始元素
            var startElement = GetStartElement();

            // This check must run before the instance is built. Building it first would attach a
            // half-made instance to this flow through the FM_Flow navigation property.
            if (startElement == null)
            {
                // The message comes from the resource file, so its text follows the server's
                // resource culture.
                throw new Exception(MainResource.FM_Flow_1);
            }

            //创建流程实例对象。
            var instance = new FM_FlowInstance
            {
                //流程启动
                FM_Flow = this,
                EntityID = entityId,
                InstanceStatus = InstanceStatus.Normal,
                Starter = starter,
                StartTime = DateTime.Now,
                CurBizID = bizId,
                BizID = bizId,
                FormID = FormID,
                CurrentUser = starter,
                ObjContext = objContext,
                ParentInstanceID = parentInstanceId
            };

            //启动。
            startElement.Start(instance, 0);
            // The instance is returned after the start element has run, so callers see any state
            // that Start changed. Nothing here saves it; the caller owns SaveChanges on
            // objContext.
            return instance;
        }

        /// <summary>
        /// 获取开始元素
        /// </summary>
        /// <returns></returns>
        private FM_Elements GetStartElement()
        {
            // Enumerating FM_Elements loads the related elements through the context when they are
            // not yet loaded. On a detached flow with no loaded elements, this finds nothing and
            // Start throws.
            foreach (var element in this.FM_Elements)
            {
                // Element type 0 marks the start element. The first match in collection order
                // wins, so a definition holding several type-0 elements starts at whichever one
                // the collection yields first.
                if (element.ElementType == 0)
                    return element;
            }

            // Null means the definition has no start element. Start turns this into an exception
            // rather than creating an instance that cannot run.
            return null;
        }

        /// <summary>
        /// 流程启动前触发事件
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entityId"></param>
        /// <param name="bizId"></param>
        /// <param name="starter"></param>
        /// <returns></returns>
        internal string ExecuteFlowBeforStartEvent(Entities objContext, int entityId, int bizId, int starter)
        {
            // A null, empty or whitespace-only hook name means no hook is configured, and the
            // empty string is returned as "nothing to report". Callers must treat an empty string
            // as the no-hook result.
            if (!string.IsNullOrWhiteSpace(BeforeMethodName))
            {
                //流程启动前事件
                return
                (string)TriggerEventHelper.Execute(objContext, BeforeMethodName, this, objContext, entityId, bizId, starter);
            }

            // Empty is the only result when no hook is configured. A hook that returns null, or a
            // value that is not a string, reaches the caller as null or fails the cast.
            return string.Empty;
        }

        #endregion 内部使用的方法
    }
}
