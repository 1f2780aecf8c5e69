/*
 * Declares the WCF contract, named IMService, that clients call for instant messaging. Its
 * operations cover signing a user in with a password, state and token; listing organizations and
 * employees; updating a user's state; counting online users; and reading chat records. It also
 * returns tasks, notices, released flows and a task's extended info. Only signatures are declared
 * here, so behavior comes from whichever class implements the interface.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.Contract
{
    /// <summary>
    /// 即时通讯
    /// </summary>
    [ServiceContract(Name = "IMService", Namespace = "http://www.prinerex.com/")]
    public interface IIMService
    {
        #region IM

        /// <summary>
        /// Because each operation carries OperationContract, changing a signature changes the
        /// contract that existing clients were built against.
        /// </summary>
        [OperationContract]
        Employee ValidateUser(string userNo, string password, int state, string token);

        [OperationContract]
        IList<Organization> GetOrganizations();

        [OperationContract]
        IList<Employee> GetEmps(int organzationId);

        [OperationContract]
        IList<Employee> GetEmpsBySearch(string keyword, int curUserId);

        /// <summary>
        /// The ids come in one string rather than a list, so callers and the implementation must
        /// agree on how that string is laid out.
        /// </summary>
        [OperationContract]
        IList<Employee> GetEmpByIds(string ids);

        [OperationContract]
        void UpdateUserState(int id, int state, string motion);

        [OperationContract]
        string StaticInfo(int userId);

        [OperationContract]
        int OnlineCount();

        [OperationContract]
        IList<ChatRecord> GetChatRecord(int sender, int receiverId, DateTime date);

        [OperationContract]
        IList<ChatRecord> GetUnreadChatRecord(int receiverId);

        #endregion

        #region 任务

        [OperationContract]
        IList<NumberNameEntity> GetTasks(int receiverId);

        [OperationContract]
        IList<NumberNameEntity> GetNotices(int receiverId);

        #endregion

        #region 流程

        [OperationContract]
        IList<Flow> GetReleasedFlows(int userId);

        #endregion

        /// <summary>
        /// 获取拓展信息
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        [OperationContract]
        string GetTaskExInfo(int taskId);
    }
}
