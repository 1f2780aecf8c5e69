/*
 * Lets a page opened with a token in its request log the session in as that token's user when no
 * one is logged in yet. It shows the page's resource text in the session's culture by setting the
 * thread's UI culture.
 */
using System.Threading;
using System.Web.UI;

namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 页面基类：页面的文字（MainResource）按登录时选择的语言显示；IM客户端打开的页面以它的令牌登录。
    /// </summary>
    public class BasePage : Page
    {
        /// <summary>
        /// IM客户端打开的页面（表单、公告）带着它登录的令牌 token：如主页的 LoginByIM，以令牌的用户登录
        /// </summary>
        protected override void OnPreInit(System.EventArgs e)
        {
            string token = Request["token"];
            if (!string.IsNullOrEmpty(token) && SessionHelper.CurrentUser == null)
            {
                SessionHelper.CurrentUser = SessionHelper.GetUserByToken(token);
            }
            base.OnPreInit(e);
        }

        protected override void InitializeCulture()
        {
            Thread.CurrentThread.CurrentUICulture = SessionHelper.CultureInfo;
            base.InitializeCulture();
        }
    }
}
