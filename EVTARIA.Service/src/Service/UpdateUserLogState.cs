/*
 * Marks a user offline when their presence row has not been refreshed for over a minute, then
 * saves all changes in one call.
 */
using System;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.Service
{
    class UpdateUserLogState
    {
        public static void UpdateState()
        {
            Entities context = new Entities();
            int offlineState = (int)EVTARIA.BPMN.Define.Enum.UserLogState.Offline;
            var userLogStates = context.Sys_UserLogState.Where(l => l.State != offlineState);
            DateTime now = DateTime.Now;
            foreach (var userLogState in userLogStates)
            {
                // ActiveTime is refreshed by IMService.UpdateUserState. For example, a row last
                // active 90 seconds ago gives 1.5 minutes and is set offline.
                if (now.Subtract(userLogState.ActiveTime).TotalMinutes > 1)
                {
                    userLogState.UserLogState = EVTARIA.BPMN.Define.Enum.UserLogState.Offline;
                }
            }
            context.SaveChanges();
        }
    }
}
