/*
 * Static accessors that keep the signed-in user's state in the ASP.NET session and resolve a few
 * settings for the whole process. GetUserByToken turns a login token into a Sys_User by checking
 * three things in order: the login-state row, the user's Forbidden flag and the licence check. The
 * session-backed properties (user, org string, field controls, culture) all read
 * HttpContext.Current, so they need a live request with session state enabled. IsUseUserSign and
 * AuthenticationMode are cached in static fields after the first read. CurrentDB is a static
 * property, so every request in the process shares these values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Globalization;
using System.Web.Configuration;
using System.Configuration;

namespace EVTARIA.BPMN.Web.Common
{
    public class SessionHelper
    {
        /// <summary>
        /// 用IM客户端登录的令牌（Sys_UserLogState.Token）找到的用户：未禁用、有许可；否则为 null
        /// </summary>
        internal static Sys_User GetUserByToken(string token)
        {
            Entities db = new Entities();
            var uls = db.Sys_UserLogState.FirstOrDefault(s => s.Token == token);
            // An unknown token and a token whose state is Waitting both end at the final return
            // null.
            if (uls != null && uls.UserLogState != EVTARIA.BPMN.Define.Enum.UserLogState.Waitting)
            {
                var user = db.Sys_User.FirstOrDefault(u => !u.Forbidden && u.ID == uls.UserID);
                // ValidateLicense must return a positive number; zero or less rejects a user who
                // is otherwise enabled.
                if (user != null && CommonHelper.ValidateLicense(db, user.ID) > 0)
                {
                    return user;
                }
            }
            return null;
        }

        public static Sys_User CurrentUser
        {
            get
            {
                // The as cast yields null both when nothing is stored and when the entry holds
                // another type.
                return HttpContext.Current.Session["User"] as Sys_User;
            }
            set
            {
                HttpContext.Current.Session["User"] = value;
            }
        }

        public static string CurrentUserOrgs
        {
            get
            {
                return HttpContext.Current.Session["UserOrgs"] as string;
            }
            set
            {
                HttpContext.Current.Session["UserOrgs"] = value;
            }
        }

        public static List<RM_FieldControl> CurrentUserFieldControl
        {
            get
            {
                return HttpContext.Current.Session["UserFieldControl"] as List<RM_FieldControl>;
            }
            set
            {
                HttpContext.Current.Session["UserFieldControl"] = value;
            }
        }

        public static CultureInfo CultureInfo
        {
            get
            {
                string cu = HttpContext.Current.Session["CultureInfo"] as string;
                // An unset or empty entry falls back to zh-Hans. Only the culture name is stored,
                // so each read builds a new CultureInfo.
                if (string.IsNullOrEmpty(cu))
                {
                    cu = "zh-Hans";
                }
                return new CultureInfo(cu);
            }

            set
            {
                // Only the name is kept in session; a null value throws here on value.Name.
                HttpContext.Current.Session["CultureInfo"] = value.Name;
            }
        }       

        public static DBEntity CurrentDB { get; set; }

        static bool? _isUseUserSign = null;
        public static bool IsUseUserSign
        {
            get
            {
                // The first read queries profile row 2000 once. Only the exact string "1" turns
                // the flag on, and a missing row counts as off; the setter overrides the cached
                // value.
                if (!_isUseUserSign.HasValue)
                {
                    var profile = new Entities().Sys_Profile.FirstOrDefault(p => p.ID == 2000);
                    _isUseUserSign = (profile != null && profile.Value == "1");
                }
                return _isUseUserSign.Value;
            }
            set
            {
                _isUseUserSign = value;
            }
        }

        /// <summary>
        /// None doubles as the "not read yet" marker, so when web.config itself configures None,
        /// the file is read again on every access.
        /// </summary>
        private static AuthenticationMode _authenticationMode = AuthenticationMode.None;

        public static AuthenticationMode AuthenticationMode
        {
            get
            {
                if (_authenticationMode == AuthenticationMode.None)
                {
                    // Opens the application's root web.config and takes the mode from its
                    // system.web authentication section.
                    Configuration myconfig = WebConfigurationManager.OpenWebConfiguration("~");
                    SystemWebSectionGroup mywebsitegrp = (SystemWebSectionGroup)myconfig.GetSectionGroup("system.web");
                    AuthenticationSection authenticationsection = mywebsitegrp.Authentication;
                    _authenticationMode = authenticationsection.Mode;
                }

                return _authenticationMode;
            }
        }
    }
}
