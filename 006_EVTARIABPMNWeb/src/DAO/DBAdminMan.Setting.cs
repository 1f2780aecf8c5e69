using System;
using System.Linq;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.Objects;
using EVTARIA.Common.Security;
using System.Text;
using System.Xml;
using System.IO;
using EVTARIA.Common;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.DAO
{
    public static partial class DBAdminMan
    {

        internal static EntityCollection<DBEntity> GetData(string pwd, bool getDefault, string fileName = null)
        {
            EntityCollection<DBEntity> cltData = new EntityCollection<DBEntity>();
            if (getDefault && SessionHelper.CurrentDB != null)
            {
                cltData.Add(SessionHelper.CurrentDB);
                return cltData;
            }
            if (fileName == null)
            {
                fileName = GetFileName();
            }
            if (fileName.ToLower().EndsWith(".dll"))
            {
                return cltData;
            }
            try
            {
                CreateFile(fileName);
            }
            catch { return cltData; }
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(Read(fileName));
            UnicodeEncoding ue = new UnicodeEncoding();
            if (!getDefault && pwd != "<master-password>")
            {
                XmlNode nodePwd = dom.DocumentElement.SelectSingleNode("Password");
                if (nodePwd != null && !SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(pwd)))
                {
                    cltData.Add(new DBEntity() { ID = -1 });
                    return cltData;
                }
            }
            XmlNode nodeDefaultDB = dom.DocumentElement.SelectSingleNode("DefaultDB");
            string strBase = nodeDefaultDB.InnerText;
            XmlNodeList nodes = dom.DocumentElement.SelectNodes("Entities/Entity");
            if (nodes != null && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    var isDefault = node.Attributes["ID"].Value;
                    if (getDefault && isDefault != strBase)
                    {
                        continue;
                    }
                    cltData.Add(new DBEntity { ID = int.Parse(node.Attributes["ID"].Value), Name = node.Attributes["Name"].Value
                        , Number = node.Attributes["Number"].Value, Server = node.Attributes["Server"].Value
                        , DBName = node.Attributes["DBName"].Value, VerificationMode = bool.Parse(node.Attributes["VerificationMode"].Value)
                        , UserName = node.Attributes["UserName"].Value, Password = node.Attributes["Password"].Value
                        , RegisterTime = node.Attributes["RegisterTime"].Value, UpgradeTime = node.Attributes["UpgradeTime"].Value
                        , Version = node.Attributes["Version"] == null ? null : node.Attributes["Version"].Value, AdminPwd = pwd,
                        IsDefault = isDefault == strBase});
                }
            }
            if (getDefault && cltData.Count > 0 && System.Web.HttpContext.Current != null)
            {
                SessionHelper.CurrentDB = cltData.First();
            }
            return cltData;
        }
        private static void Save(string xml, string fileName)
        {
            File.WriteAllBytes(fileName, RSA.Encrypt(xml, false));
        }
        private static string Read(string fileName)
        {
            return RSA.Decrypt(File.ReadAllBytes(fileName), false);
        }

        private static string GetFileName()
        {
            return Path.Combine(CommonHelper.GetRootPath(), "Configuration\\DB.qfc");
        }

        private static void CreateFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                UnicodeEncoding u = new UnicodeEncoding();
                Save(string.Format(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
<root>
  <Password>{0}</Password>
  <SerialNo>0</SerialNo>
  <DefaultDB>0</DefaultDB>
  <Entities>
  </Entities>
</root>", u.GetString(SecurityHelper.EncryptString(string.Empty))), fileName);
            }
        }

    }
}
