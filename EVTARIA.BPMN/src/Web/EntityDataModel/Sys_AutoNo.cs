using System;
using System.Text.RegularExpressions;
using System.Windows;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated Sys_AutoNo: a prefix or suffix with its tokens filled in,
    /// as the server's AutoNumMan.CalculateFix fills them when it numbers a record (AutoNoFixDlg's
    /// preview). The user's number and name come from the signed-in user; the organisation tokens and
    /// unknown ones stay as written.
    /// </summary>
    public partial class Sys_AutoNo
    {
        public static string CalculateFix(string fix)
        {
            if (string.IsNullOrWhiteSpace(fix)) return string.Empty;
            var app = Application.Current as App;
            Sys_User user = app == null ? null : app.CurrentUser;
            DateTime now = DateTime.Now;
            return Regex.Replace(fix, @"<[^<>]+>", m =>
            {
                switch (m.Value)
                {
                    case "<DATE>": return now.ToString("yyyyMMdd");
                    case "<TIME>": return now.ToString("HHmmss");
                    case "<DT>": return now.ToString("yyyyMMddHHmmss");
                    case "<YYYY>": return now.ToString("yyyy");
                    case "<YY>": return now.ToString("yy");
                    case "<MM>": return now.ToString("MM");
                    case "<M>": return now.ToString("M").Trim();
                    case "<DD>": return now.ToString("dd");
                    case "<D>": return now.ToString("d").Trim();
                    case "<UNO>": return user == null ? m.Value : user.Number;
                    case "<UNAME>": return user == null ? m.Value : user.Name;
                    default: return m.Value;
                }
            });
        }
    }
}
