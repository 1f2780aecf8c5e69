/*
 * After a profile setting is saved, dispatches on its numeric ID to pass the new value to the
 * matching helper for email, SMS, trigger events, attachment storage or user signing.
 */
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class ProfileMan
    {
        internal static void AfterUpdateProfile(Entities objContext, Sys_Profile profile)
        {
            // IDs that are not listed and are below 200000 do nothing.
            switch (profile.ID )
            {                
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    EmailUtil.UpdateSetting(profile);
                    break;
                case 46:
                    TriggerEventHelper.UpdateAssemblyName(profile.Value);
                    break;
                case 47:
                    TriggerEventHelper.UpdateClassName(profile.Value);
                    break;
                case 48:
                case 1010:
                case 50:
                case 1007:
                case 1011:
                    SMSUtil.UpdateSetting(profile);
                    break;
                case 52:
                    // Only the exact string "1" counts as true here and at 77; any other value,
                    // including null, gives false.
                    AttachmentMan.UpdateStoreMode(profile.Value == "1");
                    break;
                case 53:
                    AttachmentMan.UpdateStoreFolder(profile.Value);
                    break;
                case 2000:
                    SessionHelper.IsUseUserSign = profile.Value == "1";
                    break;
                default:
                    // IDs of 200000 and above raise the AfterUpdateProfile trigger event, passing
                    // the context and the profile as arguments.
                    if(profile.ID >= 200000)
                        TriggerEventHelper.Execute(objContext, "AfterUpdateProfile", objContext, profile);
                    break;
            }
        }

       
    }
}
