/*
 * Mobile login page code-behind. On first load it makes sure a current database exists and
 * disables the form when none does. Otherwise it clears the session user and refills the user name
 * and password from cookies. When both were remembered and no forcelogin value is in the request,
 * it logs in at once. DoLogin encodes the password and asks EntityService for matching users. A
 * negative LicenseAmount gives an error message; any other value stores the user in the session
 * and redirects to TaskList.aspx. Cookies are written only on a button login, through SaveLogInfo.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Enum;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class Login : System.Web.UI.Page
    {
        protected string ProductName, CompanyName, CompanySite;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Title and the three protected fields are set on every request, postbacks included.
            this.Title = string.Format("{0} - 登录", Properties.Settings.Default.ProductName);
            ProductName =
                    string.Format("{0}({1}){2}", Properties.Settings.Default.ProductName, "6.5.0",
                    Properties.Settings.Default.Slogan);
            CompanyName = Properties.Settings.Default.FullCompany;
            CompanySite = Properties.Settings.Default.CompanySite;

            if (!IsPostBack)
            {
                // 默认数据库是否已被恶意或无意中删除
                if (SessionHelper.CurrentDB == null)
                {
                    // Tries to set a current database from the configuration file; CurrentDB is
                    // checked again afterwards because it may still be null.
                    DAO.DBAdminMan.GetData(string.Empty, true, Server.MapPath("~/Configuration/DB.qfc"));
                }
                // 恶意症状：默认数据库删除后，登录页面直接输入地址安装
                if (SessionHelper.CurrentDB == null)
                {
                    // With no database, every input is disabled and the method returns before the
                    // session user is cleared or any cookie is read.
                    UserName.Enabled = false;
                    Password.Enabled = false;
                    LoginButton.Enabled = false;
                    lblMsg.Text = "系统还未创建默认数据库，请联系系统管理员";
                    return;
                }
                //退出登录状态
                SessionHelper.CurrentUser = null;
                // 如果之前记住密码，则载入本地配置
                HttpCookie cookie = Request.Cookies["UserName"];
                if (cookie != null)
                {
                    // The password cookie is read only when the user name cookie exists.
                    // RememberMe is checked only when both exist, and that is what triggers the
                    // automatic login below.
                    UserName.Text = cookie.Value;
                    cookie = Request.Cookies["UNPWD"];
                    if (cookie != null)
                    {
                        Password.Text = cookie.Value;
                        RememberMe.Checked = true;
                    }
                }
                // 自动记住密码，免得每次都要输入密码
                // 只要使用这个标志就不会自动登录，主要用于私人电脑或用户不经常修改密码情况
                if (RememberMe.Checked && Request["forcelogin"] == null)
                    DoLogin(true);
            }
        }

        protected void LoginButton_Click(object sender, EventArgs e)
        {
            DoLogin(false);
        }

        private void DoLogin(bool autoLogin)
        {
            EntityService service = new EntityService();
            //如果密码为空设置为特定字符串，用于加密解密
            string password = string.IsNullOrEmpty(Password.Text) ? "ques_opton_oter" : Password.Text;
            // An empty password is first replaced by a fixed placeholder string. The text is then
            // turned into bytes by CommonHelper.ConvertStr2Bytes and Base64-encoded, and this
            // encoded form goes to GetValidatedUsers with the user name and the zh-Hans culture
            // name.
            password = System.Convert.ToBase64String(CommonHelper.ConvertStr2Bytes(password));
            var users = service.GetValidatedUsers(UserName.Text, password, "zh-Hans");
            // Only the first matching user is used.
            if (users != null && users.Count() > 0)
            {
                Sys_User user = users.First();
                // LicenseAmount works as a status code here: each value from -1 to -9 shows a
                // licence error and keeps the user on the page, and any other value counts as
                // success.
                switch (user.LicenseAmount)
                {
                    case -1:
                        lblMsg.Text = "未找到许可文件";
                        break;
                    case -2:
                    case -5:
                        lblMsg.Text = "许可证文件无效";
                        break;
                    case -3:
                        lblMsg.Text = "当前时间还未到许可证生效时间";
                        break;
                    case -4:
                        lblMsg.Text = "许可证已过期";
                        break;
                    case -6:
                        lblMsg.Text = "用户数超出许可证购买的用户数";
                        break;
                    case -7:
                        lblMsg.Text = "无效的加密狗";
                        break;
                    case -8:
                        lblMsg.Text = "购买的许可和当前登录的产品类型不一致！";
                        break;
                    case -9:
                        lblMsg.Text = "当前在线用户数已达到最大在线用户数，请稍后重试！";
                        break;
                    default:
                        // An automatic login leaves the cookies as they are; only a button login
                        // rewrites or clears them.
                        if (!autoLogin)
                            SaveLogInfo();
                        SessionHelper.CurrentUser = user;
                        // Response.Redirect ends the request by default, so the message reset
                        // below is not reached on success.
                        Response.Redirect("TaskList.aspx");
                        break;
                }
            }
            else
            {
                lblMsg.Text = "用户名或者密码不正确，请重新输入";
                // After a failed check the password box is emptied and given focus.
                Password.Text = string.Empty;
                Password.Focus();
            }

            // 自动登录则此消息不显示
            if (autoLogin)
                lblMsg.Text = string.Empty;
        }

        private void SaveLogInfo()
        {
            // Clears only the incoming request cookies; what reaches the browser depends on the
            // cookies added to Response below.
            Request.Cookies.Clear();
            //记住密码
            if (RememberMe.Checked)
            {
                HttpCookie cookieUserName = new HttpCookie("UserName", UserName.Text);
                // Both cookies last one month. The password cookie is HTTP-only and is marked
                // secure when the request came over HTTPS.
                cookieUserName.Expires = DateTime.Now.AddMonths(1);
                Response.Cookies.Add(cookieUserName);

                HttpCookie cookieUNPwd = new HttpCookie("UNPWD", Password.Text);
                cookieUNPwd.Expires = DateTime.Now.AddMonths(1);
                cookieUNPwd.HttpOnly = true;
                cookieUNPwd.Secure = Request.IsSecureConnection;
                Response.Cookies.Add(cookieUNPwd);
            }
            else
            {
                // When RememberMe is off, both cookies are overwritten with empty values dated the
                // previous day, so the browser drops them.
                HttpCookie oldUserName = new HttpCookie("UserName", string.Empty);
                oldUserName.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(oldUserName);

                HttpCookie oldUNPwd = new HttpCookie("UNPWD", string.Empty);
                oldUNPwd.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(oldUNPwd);
            }
        }
    }
}
