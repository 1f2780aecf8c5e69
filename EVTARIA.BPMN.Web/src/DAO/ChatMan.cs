/*
 * Records a user's login state and login log through the given Entities context and writes both in
 * one SaveChanges call.
 */
using System.Linq;
using System.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class ChatMan
    {
        /// <summary>
        /// 修改和保存用户的登录状态
        /// </summary>
        /// <param name="user"></param>
        /// <param name="state"></param>
        public static void SaveUserLogState(Entities objContext, Sys_User user, UserLogState state, string token = null)
        {
            // Users with an ID of 1 or lower get no state row, and only the login log below
            // applies to them.
            if (user.ID > 1)
            {
                if (user.Sys_UserLogState.Count() > 0)
                {
                    Sys_UserLogState userState = user.Sys_UserLogState.First();
                    userState.ActiveTime = DateTime.Now;
                    userState.UserLogState = state;
                    // A call without a token stores null here, replacing any earlier token.
                    userState.Token = token;
                }
                else
                {
                    Sys_UserLogState userState = new Sys_UserLogState() { Sys_User = user, UserLogState = state, ActiveTime = DateTime.Now, Token = token };
                    objContext.Sys_UserLogState.AddObject(userState);
                }
            }
            // The log call is the left operand of the ||, so it runs for every user. Saving
            // happens when it returns true or when the user had a state change above.
            if (UserLogMan.AddUserLoginLog(objContext, user.ID) || user.ID > 1)
            {
                objContext.SaveChanges();
            }
        }
    }
}
