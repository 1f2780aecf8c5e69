/*
 * Adds a typed view over the integer State column. Reads cast State to the enum, and writes store
 * the enum's integer value, so writes also pass through State's change notifications.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.Runtime.Serialization;

    public partial class Sys_UserLogState
    {
        /// <summary>
        /// 用于Session绑定的属性
        /// </summary>
        [DataMember]
        public EVTARIA.BPMN.Define.Enum.UserLogState UserLogState
        {
            get
            {
                return (EVTARIA.BPMN.Define.Enum.UserLogState)this.State;
            }
            set
            {
                this.State = (Int32)value;
            }
        }
    }
}
