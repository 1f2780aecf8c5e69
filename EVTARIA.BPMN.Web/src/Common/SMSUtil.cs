/*
 * Sends text messages through one of two SOAP SMS gateways, keeping the account settings in static
 * fields. SendSMS calls LoadSMSSetting first. That method reads profile rows from the database
 * only while a setting is still missing, and UpdateSetting copies each row into its field. Once
 * the settings are complete, later calls reuse them.
 */
using System;
using System.Security.Cryptography;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;
using System.Collections;
using System.Text;


namespace EVTARIA.BPMN.Web.Common
{
    public class SMSUtil
    {
        private static string _userName = null;
        private static string _password = null;
        private static string _gatewayType = null;
        private static int _gateway = 0;
        private static string _companySign = null;

        private static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(SMSUtil));
        internal static string LoginURL = null;

        /// <summary>
        /// Nothing is sent until all five values are present and the gateway number is positive.
        /// </summary>
        private static bool IsSMSSettingOk()
        {
            return !string.IsNullOrWhiteSpace(_userName) && !string.IsNullOrWhiteSpace(_password)
                && !string.IsNullOrWhiteSpace(_gatewayType) && _gateway > 0
                && !string.IsNullOrWhiteSpace(_companySign);
        }

        /// <summary>
        /// Actors with a blank mobile are skipped, and each kept number gets a trailing semicolon,
        /// so two numbers give "a;b;". If no actor has a mobile, an empty recipient string is still
        /// passed on.
        /// </summary>
        internal static void Send(Hashtable realUsers, string subject, bool includeSite = true)
        {
            string to = string.Empty;
            ActivityActor u;
            foreach (DictionaryEntry h in realUsers)
            {
                u = (ActivityActor)h.Value;
                if (!string.IsNullOrWhiteSpace(u.Mobile))
                {
                    to += u.Mobile + ";";
                }
            }

            SendSMS(subject, to, includeSite);
        }

        public static void SendSMS(string content, string to, bool includeSite)
        {
            LoadSMSSetting();
            // If the settings are still incomplete after loading, the call returns without sending
            // or logging.
            if (IsSMSSettingOk())
            {
                try
                {
                    // A gateway value of 1 picks the Telecom client, and any other positive value
                    // picks the Unicom client.
                    if (_gateway == 1)
                    {
                        TelecomSmsWebservice.SmsServiceSoapClient http = new TelecomSmsWebservice.SmsServiceSoapClient("SmsServiceSoap");
                        http.SendEx(_userName, _password, _gatewayType, to, string.Empty, BuildContent(content, includeSite));
                    }
                    else
                    {
                        UnicomSmsWebservice.SmsServiceSoapClient http = new UnicomSmsWebservice.SmsServiceSoapClient("SmsServiceSoap1");
                        http.SendEx(_userName, _password, _gatewayType, to, string.Empty, BuildContent(content, includeSite));
                    }
                }
                catch (Exception ex)
                {
                    // Gateway errors are logged and not rethrown, so callers never see a failed
                    // send.
                    _log.Error(ex);
                }
            }
        }

        private static string BuildContent(string content, bool includeSite)
        {
            // The company sign goes last, in brackets, and the login text uses LoginURL as it is
            // at send time.
            return string.Format("{0}。{1}【{2}】", content, (includeSite ? string.Format("详情请登录{0}", LoginURL) : string.Empty), _companySign);
        }

        internal static void TestSMSSetting(string to)
        {
            SendSMS("短信网关设置Ok", to, false);
        }

        private static void LoadSMSSetting()
        {
            if (!IsSMSSettingOk())
            {
                Entities ents = new Entities();
                var ps = ents.Sys_Profile.Where(p => p.GroupID == 5);
                foreach (var p in ps)
                {
                    UpdateSetting(p);
                }
            }
        }

        private static string GetMd5Str(string str)
        {
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // Bytes 4 to 11 of the 16-byte hash become 23 characters with dashes, then 16
            // lowercase hex characters.
            string md5Str = BitConverter.ToString(md5Hasher.ComputeHash(Encoding.Default.GetBytes(str)), 4, 8);
            md5Str = md5Str.Replace("-", "");
            md5Str = md5Str.ToLower();
            return md5Str;
        }

        internal static void UpdateSetting(Sys_Profile p)
        {
            switch (p.ID)
            {
                case 48:
                    _userName = p.Value;
                    break;
                case 50:
                    // A blank value keeps the previous password; otherwise only the hash is
                    // stored.
                    if (!string.IsNullOrWhiteSpace(p.Value))
                    {
                        _password = GetMd5Str(p.Value);
                    }
                    break;
                case 1007:
                    _gatewayType = p.Value;
                    break;
                case 1010:
                    // A value that fails to parse sets the gateway to 0, which keeps
                    // IsSMSSettingOk false.
                    int.TryParse(p.Value, out _gateway);
                    break;
                case 1011:
                    _companySign = p.Value;
                    break;
                default:
                    break;
            }
        }
    }
}
