using System.Threading;
using System.Web.UI;

namespace EVTARIA.BPMN.Web.Common
{
    /// <summary>
    /// 页面基类：页面的文字（MainResource）按登录时选择的语言显示。
    /// </summary>
    public class BasePage : Page
    {
        protected override void InitializeCulture()
        {
            Thread.CurrentThread.CurrentUICulture = SessionHelper.CultureInfo;
            base.InitializeCulture();
        }
    }
}
