/*
 * Routes a home-page request and fills the page's protected fields. Mobile browsers are redirected
 * to the mobile home or login page, depending on whether the session has a user. A "forcelogin"
 * parameter clears the session user. The first request that gets this far records its URL as the
 * link base for email and SMS notices. When the session has no database setting, it is loaded from
 * the configuration file. A user is then resolved from either the Windows logon or an "lt" token,
 * depending on the authentication mode.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EVTARIA.BPMN.Web.Properties;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Web
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the Number of the user found by Windows or token login; it stays empty when no
        /// enabled, licensed user matches.
        /// </summary>
        protected string DomainUser = string.Empty;

        protected string DBVersion = string.Empty;
        /// <summary>
        /// Set to "1" or "0" after any forced logout, so a request carrying forcelogin always
        /// yields "0".
        /// </summary>
        protected string HasLogin = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Browser.IsMobileDevice)  //是手机，转到移动页面
            {
                if (SessionHelper.CurrentUser != null)
                    Response.Redirect("~/Mobile/Default.aspx", true);
                else
                    Response.Redirect("~/Mobile/Login.aspx", true);
                // Response.Redirect with true ends the response, so this return only keeps the
                // desktop logic below from running.
                return;
            }
            bool forceLogin = Request["forcelogin"] != null;
            // Any value of forcelogin counts, even an empty one, because only the parameter's
            // presence is tested.
            if (forceLogin)  //强制注销
            {
                SessionHelper.CurrentUser = null;
            }
            HasLogin = SessionHelper.CurrentUser != null ? "1" : "0";
            // The URLs are static and set only once, by the first request that reaches here. A URL
            // ending in "/Default.aspx" is lower-cased and that segment is replaced by
            // "/mobile/login.aspx" to form the SMS link.
            if (EmailUtil.LoginURL == null)  //发送邮件链接指向主页
            {
                EmailUtil.LoginURL = Request.Url.OriginalString;
                SMSUtil.LoginURL = EmailUtil.LoginURL.ToLower().Replace("/default.aspx", string.Empty) + "/mobile/login.aspx";
            }

            this.Page.Title = Settings.Default.PageTitle;

            if (SessionHelper.CurrentDB == null)
            {
                // The check below reads CurrentDB again, so the page still works without a version
                // or login if loading from DB.qfc leaves it unset.
                DAO.DBAdminMan.GetData(string.Empty, true, HttpContext.Current.Server.MapPath("~/Configuration/DB.qfc"));
            }

            if (SessionHelper.CurrentDB != null)
            {
                DBVersion = SessionHelper.CurrentDB.Version;

                // Automatic login is skipped after a forced logout, so the user has to log in
                // explicitly.
                if (!forceLogin)
                {
                    if (SessionHelper.AuthenticationMode == System.Web.Configuration.AuthenticationMode.Windows)
                    {
                        // Matches the logon identity name exactly against Sys_User.DomainUser.
                        // Forbidden users are excluded, and a match is accepted only when
                        // ValidateLicense returns a value above zero.
                        string userName = Request.LogonUserIdentity.Name;
                        if (!string.IsNullOrEmpty(userName))
                        {
                            Entities db = new Entities();

                            var user = db.Sys_User.FirstOrDefault(u => !u.Forbidden
                            && u.DomainUser == userName);

                            if (user != null && CommonHelper.ValidateLicense(db, user.ID) > 0)
                            {
                                DomainUser = user.Number;
                                return;
                            }
                        }
                    }
                    else
                    {
                        LoginByIM();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the user from the "lt" request token. A missing, empty or unknown token leaves
        /// DomainUser empty.
        /// </summary>
        private void LoginByIM()
        {
            string token = Request["lt"];

            if (!string.IsNullOrEmpty(token))
            {
                var user = SessionHelper.GetUserByToken(token);

                if (user != null)
                {
                    DomainUser = user.Number;
                }
            }
        }
    }
}
