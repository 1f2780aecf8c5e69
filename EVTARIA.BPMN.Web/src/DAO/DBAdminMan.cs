/*
 * Keeps a registry of database connections in one encrypted XML file and runs SQL Server
 * administration tasks against those databases. Every registry operation loads the whole document
 * through Read, changes it in memory and writes it back through Save, after checking the caller's
 * password against the stored Password node. GetData is the only reader that creates the file when
 * it is missing; the write operations load the file directly and throw if it does not exist. Most
 * successful writes end in ResetContext, which clears the session's cached default database and
 * other caches so the next GetData call rebuilds them. SMO calls list servers, disks, folders and
 * databases and restore new databases, and UpgradeDB and ClearDB run SQL against a registered
 * database.
 */
using System;
using System.Linq;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;
using System.Data.Objects;
using EVTARIA.Common.Security;
using System.Text;
using System.Xml;
using System.IO;
using EVTARIA.BPMN.Web.Common.Log;
using EVTARIA.Common;
using System.Data.Objects.DataClasses;
using System.Transactions;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Data;
using System.Collections;
using EVTARIA.BPMN.Web.WebService;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class DBAdminMan
    {
        /// <summary>
        /// Connects through SMO with Windows authentication or a SQL login and returns the name of
        /// each fixed disk followed by a form-feed character, so callers split on '\f'. Two disks
        /// give "C:\fD:\f" with a trailing separator, and no disks give an empty string. A null
        /// password becomes empty because ServerConnection takes a string.
        /// </summary>
        internal static string ReadServerDiskList(bool intergratedSecurity, string server, string userId, string password)
        {
            if (password == null)
            {
                password = string.Empty;
            }
            Microsoft.SqlServer.Management.Smo.Server sURServer = new Microsoft.SqlServer.Management.Smo.Server(intergratedSecurity ? new ServerConnection(server) : new ServerConnection(server, userId, password));
            DataTable dt = sURServer.EnumAvailableMedia(MediaTypes.FixedDisk);
            string str = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                str += dr["Name"].ToString() + '\f';
            }
            return str;
        }
        /// <summary>
        /// Same connection and output format as ReadServerDiskList, but lists the directories under
        /// path as the SQL Server machine sees them, not the web server.
        /// </summary>
        internal static string ReadServerFolderList(bool intergratedSecurity, string server, string userId, string password, string path)
        {
            if (password == null)
            {
                password = string.Empty;
            }
            Microsoft.SqlServer.Management.Smo.Server sURServer = new Microsoft.SqlServer.Management.Smo.Server(intergratedSecurity ? new ServerConnection(server) : new ServerConnection(server, userId, password));
            DataTable dt = sURServer.EnumDirectories(path);
            string str = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                str += dr["Name"].ToString() + '\f';
            }
            return str;
        }
        /// <summary>
        /// Enumerates SQL Server instances visible on the network, sorted by Name through a
        /// DataView, and returns them joined by '\f' with a trailing separator.
        /// </summary>
        internal static string ReadServerList()
        {
            System.Data.DataTable dd = SmoApplication.EnumAvailableSqlServers();
            StringBuilder sb = new StringBuilder();
            DataView dv = dd.AsDataView();
            dv.Sort = "Name";
            foreach (DataRowView dr in dv)
            {
                sb.Append(dr["Name"]);
                sb.Append('\f');
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns the name of each database on the server, with a '\f' after each name.
        /// </summary>
        internal static string ReadDBList(bool intergratedSecurity, string server, string userId, string password)
        {
            if (password == null)
            {
                password = string.Empty;
            }
            Microsoft.SqlServer.Management.Smo.Server sURServer = new Microsoft.SqlServer.Management.Smo.Server(intergratedSecurity ? new ServerConnection(server) : new ServerConnection(server, userId, password));
            string str = string.Empty;
            foreach (Microsoft.SqlServer.Management.Smo.Database database in sURServer.Databases)
            {
                str += database.Name + '\f';
            }
            return str;
        }
        /// <summary>
        /// Builds a connection string to the master catalog. UserID is set only under SQL
        /// authentication, and Password only when it is non-empty.
        /// </summary>
        private static SqlConnectionStringBuilder ConstructConnectString(bool intergratedSecurity, string server
            , string userId, string password)
        {
            SqlConnectionStringBuilder cnstr = new SqlConnectionStringBuilder();
            cnstr.InitialCatalog = "master";
            cnstr.DataSource = server;
            cnstr.IntegratedSecurity = intergratedSecurity;
            if (!cnstr.IntegratedSecurity)
            {
                cnstr.UserID = userId;
                if (!string.IsNullOrEmpty(password))
                {
                    cnstr.Password = password;
                }
            }
            return cnstr;
        }

        /// <summary>
        /// Returns the registry file's bytes exactly as stored, still encrypted, converted to a
        /// string by CommonHelper.ConvertBytes2Str.
        /// </summary>
        internal static string BackupSetting()
        {
            string fileName = GetFileName();
            return CommonHelper.ConvertBytes2Str(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// Overwrites the registry file with the given bytes unchanged. The data must already be in
        /// the encrypted form that Save writes, or later Read calls will fail.
        /// </summary>
        internal static void RestoreSetting(byte[] data)
        {
            string fileName = GetFileName();
            File.WriteAllBytes(fileName, data);
        }

        /// <summary>
        /// With getDefault set, returns the cached session default if there is one. Otherwise it
        /// reads the file and keeps only the entity whose ID equals DefaultDB. With getDefault
        /// cleared, it returns all entities after the password check. A wrong password gives a
        /// single entity with ID -1 instead of the list.
        /// </summary>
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
            // A file name ending in ".dll", in any letter case, gives an empty collection without
            // the file being touched.
            if (fileName.ToLower().EndsWith(".dll"))
            {
                return cltData;
            }
            // Writes a fresh registry when the file is missing. Any failure here, such as no write
            // access, gives an empty collection instead of an exception.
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
                // The stored Password text is turned back into bytes with UTF-16, the same
                // encoding ChangePwd and CreateFile use to store it, and compared with the
                // encrypted form of pwd. A missing Password node skips the check.
                if (nodePwd != null && !SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(pwd)))
                {
                    cltData.Add(new DBEntity() { ID = -1 });
                    return cltData;
                }
            }
            // DefaultDB holds the default entity's ID as text, and it is compared with the ID
            // attribute as a string, so "3" matches ID="3".
            XmlNode nodeDefaultDB = dom.DocumentElement.SelectSingleNode("DefaultDB");
            string strBase = nodeDefaultDB.InnerText;
            XmlNodeList nodes = dom.DocumentElement.SelectNodes("Entities/Entity");
            if (nodes != null && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    var isDefault = node.Attributes["ID"].Value;
                    // In a new file DefaultDB is 0 and IDs start at 1 (SerialNo starts at 0 and is
                    // incremented before use), so a default lookup returns nothing until a default
                    // is set.
                    if (getDefault && isDefault != strBase)
                    {
                        continue;
                    }
                    // Every attribute read here must exist or the indexer returns null and .Value
                    // throws; only Version may be missing and then becomes null. Path is written
                    // by UpdateNode but not read back. AdminPwd carries pwd so that a later
                    // UpdateData call on this entity passes the password check.
                    cltData.Add(new DBEntity { ID = int.Parse(node.Attributes["ID"].Value), Name = node.Attributes["Name"].Value
                        , Number = node.Attributes["Number"].Value, Server = node.Attributes["Server"].Value
                        , DBName = node.Attributes["DBName"].Value, VerificationMode = bool.Parse(node.Attributes["VerificationMode"].Value)
                        , UserName = node.Attributes["UserName"].Value, Password = node.Attributes["Password"].Value
                        , RegisterTime = node.Attributes["RegisterTime"].Value, UpgradeTime = node.Attributes["UpgradeTime"].Value
                        , Version = node.Attributes["Version"] == null ? null : node.Attributes["Version"].Value, AdminPwd = pwd,
                        IsDefault = isDefault == strBase});
                }
            }
            // The default is cached only inside a web request, and the first match is kept.
            if (getDefault && cltData.Count > 0 && System.Web.HttpContext.Current != null)
            {
                SessionHelper.CurrentDB = cltData.First();
            }
            return cltData;
        }
        /// <summary>
        /// Adds a registry entry when data.AdminPwd matches the stored password. SerialNo is
        /// incremented to give the new ID, for example 4 becomes 5. data.ID is assigned before the
        /// password check, but the file is saved only on success, so a failed call leaves the
        /// stored counter unchanged.
        /// </summary>
        public static void InsertData(DBEntity data)
        {
            string fileName = GetFileName();
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(Read(fileName));
            XmlNode nodePwd = dom.DocumentElement.SelectSingleNode("Password");
            if (nodePwd != null)
            {
                XmlNode nodeSerial = dom.DocumentElement.SelectSingleNode("SerialNo");
                int serialNo = int.Parse(nodeSerial.InnerText) + 1;
                data.ID = serialNo;
                nodeSerial.InnerText = serialNo.ToString();
                UnicodeEncoding ue = new UnicodeEncoding();
                if (SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(data.AdminPwd)))
                {
                    XmlNode nodeOrg = dom.DocumentElement.SelectSingleNode("Entities");
                    XmlNode nodeNew = dom.CreateNode(XmlNodeType.Element, "Entity", null);
                    UpdateAttributeData(dom,nodeNew, "ID", serialNo.ToString());
                    // RegisterTime is stored as local time text, for example "2020-01-31 14:05".
                    data.RegisterTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    UpdateNode(dom, data, nodeNew);
                    nodeOrg.AppendChild(nodeNew);
                    // The IsDefault flag is not saved as an attribute; it only moves the DefaultDB
                    // pointer to the new ID.
                    if (data.IsDefault)
                    {
                        dom.DocumentElement.SelectSingleNode("DefaultDB").InnerText = serialNo.ToString();
                    }

                    // When Path is given, the database is restored before the registry is saved,
                    // so a failed restore throws before Save and leaves the file unchanged.
                    if (!string.IsNullOrWhiteSpace(data.Path))
                    {
                        CreateDB(data);
                        Save(dom.OuterXml, fileName);
                    }
                    else
                    {
                        Save(dom.OuterXml, fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Restores a new database from ~/DBScript/{DBBackupName}.bak. It needs HttpContext.Current
        /// for MapPath and always connects with the SQL login from UserName and Password. The two
        /// logical files in the backup are moved to Path\DBName.mdf and Path\DBName_Log.ldf.
        /// ReplaceDatabase is false, so an existing database with that name makes the restore fail.
        /// </summary>
        private static void CreateDB(DBEntity data)
        {
            Microsoft.SqlServer.Management.Smo.Restore res = new Microsoft.SqlServer.Management.Smo.Restore();
            string strPath = System.Web.HttpContext.Current.Server.MapPath(string.Format("~/DBScript/{0}.bak", data.DBBackupName));
            res.Devices.Add(new BackupDeviceItem(strPath, DeviceType.File));
            var svc = new Microsoft.SqlServer.Management.Smo.Server(new ServerConnection(data.Server, data.UserName, data.Password));
            RelocateFile rf = new RelocateFile("Q5", string.Format("{0}\\{1}.mdf", data.Path, data.DBName));
            RelocateFile rf1 = new RelocateFile("Q5_log", string.Format("{0}\\{1}_Log.ldf", data.Path, data.DBName));
            res.RelocateFiles.Add(rf);
            res.RelocateFiles.Add(rf1);
            res.Database = data.DBName;
            res.ReplaceDatabase = false;

            res.SqlRestore(svc);
        }

        private static void UpdateAttributeData(XmlDocument dom, XmlNode entity, string name, string value)
        {
            // Creates the attribute when it is missing, so the same call fills a new node and
            // overwrites an existing one.
            XmlAttribute attr = entity.Attributes[name];
            if (attr == null)
            {
                attr = dom.CreateAttribute(name);
                entity.Attributes.Append(attr);
            }
            attr.Value = value;
        }

        /// <summary>
        /// Writes every stored field except ID, which InsertData sets separately, and IsDefault,
        /// which lives only in DefaultDB.
        /// </summary>
        private static void UpdateNode(XmlDocument dom, DBEntity data, XmlNode entity)
        {
            UpdateAttributeData(dom, entity, "Name", data.Name);
            UpdateAttributeData(dom, entity, "Number", data.Number);
            UpdateAttributeData(dom, entity, "Server", data.Server);
            UpdateAttributeData(dom, entity, "DBName", data.DBName);
            UpdateAttributeData(dom, entity, "VerificationMode", data.VerificationMode.ToString());
            UpdateAttributeData(dom, entity, "UserName", data.UserName);
            UpdateAttributeData(dom, entity, "Password", data.Password);
            UpdateAttributeData(dom, entity, "RegisterTime", data.RegisterTime);
            UpdateAttributeData(dom, entity, "UpgradeTime", data.UpgradeTime);
            UpdateAttributeData(dom, entity, "Version", data.Version);
            UpdateAttributeData(dom, entity, "Path", data.Path);

        }

        /// <summary>
        /// Finds the entity by its ID through XPath. A wrong AdminPwd, a missing Password node or
        /// an unknown ID returns without any change or error.
        /// </summary>
        public static void UpdateData(DBEntity data)
        {
            string fileName = GetFileName();
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(Read(fileName));
            XmlNode nodePwd = dom.DocumentElement.SelectSingleNode("Password");
            if (nodePwd != null)
            {
                UnicodeEncoding ue = new UnicodeEncoding();
                if (SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(data.AdminPwd)))
                {
                    XmlNode entity = dom.DocumentElement.SelectSingleNode("Entities/Entity[@ID=" + data.ID + "]");
                    if (entity != null)
                    {
                        UpdateNode(dom, data, entity);
                        Save(dom.OuterXml, fileName);
                        // Clears the cached default and the related caches, so an edited
                        // connection takes effect on the next lookup.
                        ResetContext();
                    }
                }
            }
        }

        /// <summary>
        /// The file on disk holds only what RSA.Encrypt returns for the XML text, so it must always
        /// be loaded through Read and written through Save.
        /// </summary>
        private static void Save(string xml, string fileName)
        {
            File.WriteAllBytes(fileName, RSA.Encrypt(xml, false));
        }
        private static string Read(string fileName)
        {
            return RSA.Decrypt(File.ReadAllBytes(fileName), false);
        }
        /// <summary>
        /// Deletes only the registry entry, by delegating to Unregister with the entity's own
        /// AdminPwd and ID.
        /// </summary>
        public static void DeleteData(DBEntity data)
        {
            Unregister(data.AdminPwd, data.ID);
        }

        /// <summary>
        /// Removes the entity's node when the password matches; the database itself is left in
        /// place. DefaultDB is not changed, so if it pointed at the removed ID, default lookups
        /// return nothing until SetDefault is called.
        /// </summary>
        public static void Unregister(string password, int id)
        {
            string fileName = GetFileName();
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(Read(fileName));
            XmlNode nodePwd = dom.DocumentElement.SelectSingleNode("Password");
            if (nodePwd != null)
            {
                UnicodeEncoding ue = new UnicodeEncoding();
                if (SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(password)))
                {
                    XmlNode entity = dom.DocumentElement.SelectSingleNode("Entities/Entity[@ID=" + id + "]");
                    if (entity != null)
                    {
                        entity.ParentNode.RemoveChild(entity);
                        Save(dom.OuterXml, fileName);
                        ResetContext();
                    }
                }
            }
        }

        /// <summary>
        /// Stores id as the new DefaultDB without checking that an entity with that ID exists; an
        /// unknown ID makes default lookups return nothing.
        /// </summary>
        public static void SetDefault(string password, int id)
        {
            string fileName = GetFileName();
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(Read(fileName));
            XmlNode nodePwd = dom.DocumentElement.SelectSingleNode("Password");
            if (nodePwd != null)
            {
                UnicodeEncoding ue = new UnicodeEncoding();
                if (SecurityHelper.CompareByteArray(ue.GetBytes(nodePwd.InnerText), SecurityHelper.EncryptString(password)))
                {
                    XmlNode node = dom.DocumentElement.SelectSingleNode("DefaultDB");
                    if (node != null)
                    {
                        node.InnerText = id.ToString();
                        Save(dom.OuterXml, fileName);
                        ResetContext();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the session's default database and calls the reset of AutoNumMan, ReadServerData
        /// and CacheUtil. It runs after each registry change that alters connections.
        /// </summary>
        private static void ResetContext()
        {
            SessionHelper.CurrentDB = null;
            AutoNumMan.Reset();
            ReadServerData.ResetContext();
            CacheUtil.ClearCache();
        }

        /// <summary>
        /// Returns false when the Password node is missing or oldPwd does not match. On success the
        /// new password is stored as the UTF-16 text of its encrypted bytes, the form that every
        /// check in this class decodes.
        /// </summary>
        public static bool ChangePwd(string oldPwd, string newPwd)
        {
            XmlDocument dom = new XmlDocument();
            string fileName = GetFileName();
            dom.LoadXml(Read(fileName));
            XmlNode pwdNode = dom.DocumentElement.SelectSingleNode("Password");
            if (pwdNode != null)
            {
                UnicodeEncoding ue = new UnicodeEncoding();
                if (!SecurityHelper.CompareByteArray(ue.GetBytes(pwdNode.InnerText), SecurityHelper.EncryptString(oldPwd)))
                {
                    return false;
                }
                pwdNode.InnerText = ue.GetString(SecurityHelper.EncryptString(newPwd));
                Save(dom.OuterXml, fileName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The registry is always Configuration\DB.qfc under the application root returned by
        /// CommonHelper.GetRootPath.
        /// </summary>
        private static string GetFileName()
        {
            return Path.Combine(CommonHelper.GetRootPath(), "Configuration\\DB.qfc");
        }

        /// <summary>
        /// A new registry stores the encrypted form of an empty string as its password, so the
        /// first admin password is empty until ChangePwd is called. SerialNo and DefaultDB start at
        /// 0.
        /// </summary>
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

        #region License
        internal static EntityCollection<LicenseMan> GetLicense()
        {
            LicenseMan gm;
            int multipleNum;
            // A positive result from ReadDogUser takes priority and yields a license carrying only
            // that ID. Otherwise the license comes from CommonHelper.GetLicense, and null is
            // passed on when there is none.
            int dogID = LicenseMan.ReadDogUser(out multipleNum);
            if (dogID > 0) {
                gm = new LicenseMan() { ID = dogID };
            }
            else
            {
                gm = CommonHelper.GetLicense();
            }
            if (gm == null)
            {
                return null;
            }
            return new EntityCollection<LicenseMan>() { gm };
        }
        #endregion
        /// <summary>
        /// Splits the script on CRLF only. Each line that equals "GO" in any letter case, with no
        /// extra spaces, ends a batch and sends it on its own. "A\r\nGO\r\nB" runs "A" and then
        /// "B", each with a line break added. Text left after the last GO is sent as a final batch,
        /// and lines split by LF alone stay in one batch.
        /// </summary>
        private static void RunSql(ObjectContext objContext, string sql)
        {
            if (!string.IsNullOrWhiteSpace(sql))
            {
                Regex reg = new Regex("\r\n");
                string[] strs = reg.Split(sql);
                StringBuilder sb = new StringBuilder();
                foreach (var str in strs)
                {
                    if (str.ToUpper() == "GO")
                    {
                        if (sb.Length > 0)
                        {
                            objContext.ExecuteStoreCommand(sb.ToString());
                            sb.Clear();
                        }
                    }
                    else
                    {
                        sb.Append(str);
                        sb.AppendLine();
                    }
                }
                if (sb.Length > 0)
                {
                    objContext.ExecuteStoreCommand(sb.ToString());
                }
            }
        }
        /// <summary>
        /// The Hashtable must hold BeforeScript, IsSystem, AfterScript and Version, plus either the
        /// system data tables or IDFrom, IDTo and Forms. First throws when dbId is not registered.
        /// With a wrong password GetData returns only the ID -1 marker, so First also throws unless
        /// dbId is -1.
        /// </summary>
        internal static void UpgradeDB(int dbId,string pwd, byte[] data)
        {
            DBEntity dbData = GetData(pwd, false).Where(d => d.ID == dbId).First();
            Hashtable ht = SerializeUtil.Deserialize<Hashtable>(data);
            EntityDesignEntities objContext = new EntityDesignEntities();
            // Points the store connection at the registered database before any SQL runs.
            CommonHelper.UpdateConnectString(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection, dbData);
            // Before-script, data upgrade and after-script share one transaction. If any step
            // throws, Complete is never called and the changes roll back.
            using (TransactionScope ts = new TransactionScope())
            {
                string beforeScript = (string)ht["BeforeScript"];
                RunSql(objContext, beforeScript);
                bool isSystem = (bool)ht["IsSystem"];
                if (isSystem)
                {
                    UpgradeSysData(ht, objContext);
                }
                else
                {
                    FormData.UpgradeForm(objContext, (int)ht["IDFrom"], (int)ht["IDTo"], (FD_Forms[])ht["Forms"]);
                }
                string afterScript = (string)ht["AfterScript"];
                RunSql(objContext, afterScript);
                // The new Version is set in memory inside the scope, but it is written to the
                // registry only through UpdateData after the transaction commits.
                dbData.Version = (string)ht["Version"];
                ts.Complete();
            }
            objContext.Dispose();
            dbData.UpgradeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            DBAdminMan.UpdateData(dbData);
        }

        /// <summary>
        /// Replaces the system metadata and module definitions with the rows in ht, keeping the IDs
        /// from the upgrade data. Foreign keys are dropped before the deletes and inserts and added
        /// back WITH CHECK afterwards, which makes SQL Server check the existing rows. If any row
        /// breaks a constraint, the whole upgrade transaction fails.
        /// </summary>
        private static void UpgradeSysData(Hashtable ht, EntityDesignEntities objContext)
        {
            // The self-referencing key on groups is dropped so that system groups can be deleted
            // and reinserted without first ordering them parent before child.
            objContext.ExecuteStoreCommand("alter table MD_EntityGroup drop constraint FK_MD_EntityGroup_MD_EntityGroup ");
            string sql = @"delete MD_Entity where IsSystem = 1 delete MD_EntityGroup where IsSystem = 1";
            objContext.ExecuteStoreCommand(sql);
            var egs = (MD_EntityGroup[])ht["EntityGroup"];
            StringBuilder sb = new StringBuilder();
            // IDENTITY_INSERT lets each insert keep the ID from the upgrade data, so references
            // between groups, entities and columns stay valid.
            sb.AppendLine("SET IDENTITY_INSERT [MD_EntityGroup] ON");
            foreach (MD_EntityGroup eg in egs)
            {
                sb.AppendFormat("INSERT [MD_EntityGroup] ([ID], [Name], [Description], [ParentID], [IsSystem]) VALUES ({0}, N'{1}', N'{2}', {3}, {4})"
                    , eg.ID, ReplaceSingleQuote(eg.Name), ReplaceSingleQuote(eg.Description), eg.ParentID == null ? "NULL" : eg.ParentID.Value.ToString(), eg.IsSystem ? 1 : 0);
                sb.AppendLine();
            }
            sb.AppendLine("SET IDENTITY_INSERT [MD_EntityGroup] OFF");
            sb.AppendLine("SET IDENTITY_INSERT [MD_Entity] ON");
            // Column inserts go into a second batch that runs after the entity batch, so every
            // EntityID they use already exists.
            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("SET IDENTITY_INSERT [MD_EntityColumns] ON");
            var md_entity = (MD_Entity[])ht["Entity"];
            foreach (MD_Entity en in md_entity)
            {
                sb.AppendFormat("INSERT [MD_Entity] ([ID], [Name], [Description], [ParentEntityID], [EntityGroupID], [IsSystem], [TableName], [EntityType], [ADGroupID]) VALUES ({0}, N'{1}', N'{2}', {3}, {4}, {5}, N'{6}', {7}, {8})", en.ID, ReplaceSingleQuote(en.Name), ReplaceSingleQuote(en.Description), en.ParentEntityID == null ? "NULL" : en.ParentEntityID.Value.ToString(), en.EntityGroupID == null ? "NULL" : en.EntityGroupID.Value.ToString(), en.IsSystem ? 1 : 0, ReplaceSingleQuote(en.TableName), en.EntityType, en.ADGroupID == null ? "NULL" : en.ADGroupID.Value.ToString());
                sb.AppendLine();

                foreach (MD_EntityColumns mec in en.MD_EntityColumns)
                {
                    sb1.AppendFormat("INSERT [MD_EntityColumns] ([ID], [Name], [FieldName], [DataType], [FieldLength], [FloatLength], [AllowDuplicate], [AllowNull], [FieldOrder], [EntityID], [Description], [IsContainer],[IsKeyCol]) VALUES ({0}, N'{1}', N'{2}', {3}, {4}, {5}, {6}, {7}, {8}, {9}, N'{10}', {11},{12})", mec.ID, ReplaceSingleQuote(mec.Name), ReplaceSingleQuote(mec.FieldName), mec.DataType, mec.FieldLength == null ? "NULL" : mec.FieldLength.Value.ToString(), mec.FloatLength == null ? "NULL" : mec.FloatLength.Value.ToString(), mec.AllowDuplicate ? 1 : 0, mec.AllowNull ? 1 : 0, mec.FieldOrder, en.ID, ReplaceSingleQuote(mec.Description), mec.IsContainer ? 1 : 0, mec.IsKeyCol ? 1 : 0);
                    sb1.AppendLine();
                }
                // EntityMan.UpdateTable runs for each entity while the SQL is still being built,
                // before any of the insert batches are sent.
                EntityMan.UpdateTable(objContext, en);
            }
            sb.AppendLine("SET IDENTITY_INSERT [MD_Entity] OFF");
            sb1.AppendLine("SET IDENTITY_INSERT [MD_EntityColumns] OFF");
            objContext.ExecuteStoreCommand(sb.ToString());
            objContext.ExecuteStoreCommand(sb1.ToString());

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[MD_EntityGroup]  WITH CHECK ADD  CONSTRAINT [FK_MD_EntityGroup_MD_EntityGroup] FOREIGN KEY([ParentID]) REFERENCES [dbo].[MD_EntityGroup] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[MD_EntityGroup] CHECK CONSTRAINT [FK_MD_EntityGroup_MD_EntityGroup]");

            objContext.ExecuteStoreCommand("alter table Sys_RoleFunc drop constraint FK_Sys_RoleFunc_Sys_ModuleFunc ");
            objContext.ExecuteStoreCommand("alter table Sys_RoleFunc drop constraint FK_Sys_RoleFunc_Sys_Module ");
            objContext.ExecuteStoreCommand("alter table Sys_RoleFunc drop constraint FK_Sys_RoleFunc_Sys_ModuleGroup ");
            objContext.ExecuteStoreCommand("alter table Sys_RoleFunc drop constraint FK_Sys_RoleFunc_Sys_SubSystem ");
            objContext.ExecuteStoreCommand("alter table Sys_ModuleGroup drop constraint FK_Sys_ModuleGroup_Sys_ModuleGroup ");
            objContext.ExecuteStoreCommand("alter table Sys_ModuleGroup drop constraint FK_Sys_ModuleGroup_Sys_SubSystem ");
            objContext.ExecuteStoreCommand("alter table Sys_Module drop constraint FK_Sys_Module_Sys_ModuleGroup ");
            objContext.ExecuteStoreCommand("alter table Sys_ModuleFunc drop constraint FK_Sys_ModuleFunc_Sys_Module ");

            // Saves the current order values before the delete, using FolderID and ModuleID only
            // as holders for GroupOrder and ModuleOrder. Rows with ID 100000 or above, and groups
            // 18 and 24, are neither deleted nor reinserted.
            var moduleGroupsOld = objContext.ExecuteStoreQuery<FileEntity>("select ID, GroupOrder as FolderID from Sys_ModuleGroup where ID < 100000 and ID != 18 and ID != 24").ToList();
            var modulesOld = objContext.ExecuteStoreQuery<FuncEntity>("select ID, ModuleOrder as ModuleID from Sys_Module where ID < 100000").ToList();
            sql = "delete Sys_ModuleGroup where ID < 100000 and ID != 18 and ID != 24 delete Sys_Module where ID < 100000 delete Sys_ModuleFunc where ID < 100000";
            objContext.ExecuteStoreCommand(sql);

            sb.Clear();
            sb.AppendLine("SET IDENTITY_INSERT [Sys_ModuleGroup] ON");
            var moduleGroups = (Sys_ModuleGroup[])ht["Sys_ModuleGroup"];
            foreach (Sys_ModuleGroup smg in moduleGroups)
            {
                var ori = moduleGroupsOld.FirstOrDefault(mg => mg.ID == smg.ID);
                // When a group existed before, its previous order is kept. For example, old
                // GroupOrder 7 wins over a new value of 3, and new groups take the value from the
                // upgrade data.
                sb.AppendFormat("INSERT [Sys_ModuleGroup] ([ID], [ParentID], [Name], [SubSysID], [GroupOrder]) VALUES ({0}, {1}, N'{2}', {3}, {4})", smg.ID, smg.ParentID == null ? "NULL" : smg.ParentID.Value.ToString(), ReplaceSingleQuote(smg.Name), smg.SubSysID == null ? "NULL" : smg.SubSysID.Value.ToString(), ori == null ? smg.GroupOrder : ori.FolderID);
                sb.AppendLine();
            }
            sb.AppendLine("SET IDENTITY_INSERT [Sys_ModuleGroup] OFF");
            sb.AppendLine("SET IDENTITY_INSERT [Sys_Module] ON");
            var modules = (Sys_Module[])ht["Sys_Module"];
            foreach (Sys_Module sm in modules)
            {
                var ori = modulesOld.FirstOrDefault(mg => mg.ID == sm.ID);
                sb.AppendFormat("INSERT [Sys_Module] ([ID], [Name], [ModuleGroupID], [ClassName], [NeedPermission], [ReportID], [ModuleOrder], [Icon]) VALUES ({0}, N'{1}', {2}, N'{3}', {4}, {5}, {6}, {7})", sm.ID, ReplaceSingleQuote(sm.Name), sm.ModuleGroupID, ReplaceSingleQuote(sm.ClassName), sm.NeedPermission ? 1 : 0, sm.ReportID == null ? "NULL" : sm.ReportID.Value.ToString(), ori == null ? sm.ModuleOrder : ori.ModuleID, sm.Icon == null ? "NULL" : string.Format("'{0}'", ReplaceSingleQuote(sm.Icon)));
                sb.AppendLine();
            }
            sb.AppendLine("SET IDENTITY_INSERT [Sys_Module] OFF");
            sb.AppendLine("SET IDENTITY_INSERT [Sys_ModuleFunc] ON");
            var moduleFuncs = (Sys_ModuleFunc[])ht["Sys_ModuleFunc"];
            foreach (Sys_ModuleFunc sm in moduleFuncs)
            {
                sb.AppendFormat("INSERT [Sys_ModuleFunc] ([ID], [Name], [ModuleID], [Description], [ControlID]) VALUES ({0}, N'{1}', {2}, N'{3}', N'{4}')", sm.ID, ReplaceSingleQuote(sm.Name), sm.ModuleID, ReplaceSingleQuote(sm.Description), ReplaceSingleQuote(sm.ControlID));
                sb.AppendLine();
            }
            sb.AppendLine("SET IDENTITY_INSERT [Sys_ModuleFunc] OFF");
            objContext.ExecuteStoreCommand(sb.ToString());

            // Only this restored key has ON DELETE CASCADE, so deleting a Sys_ModuleFunc row later
            // also deletes its Sys_RoleFunc rows.
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc]  WITH CHECK ADD  CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleFunc] FOREIGN KEY([FuncID])
REFERENCES [dbo].[Sys_ModuleFunc] ([ID])
ON DELETE CASCADE");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc] CHECK CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleFunc]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc]  WITH CHECK ADD  CONSTRAINT [FK_Sys_RoleFunc_Sys_Module] FOREIGN KEY([ModuleID])
REFERENCES [dbo].[Sys_Module] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc] CHECK CONSTRAINT [FK_Sys_RoleFunc_Sys_Module]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc]  WITH CHECK ADD  CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleGroup] FOREIGN KEY([ModuleGroupID])
REFERENCES [dbo].[Sys_ModuleGroup] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc] CHECK CONSTRAINT [FK_Sys_RoleFunc_Sys_ModuleGroup]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc]  WITH CHECK ADD  CONSTRAINT [FK_Sys_RoleFunc_Sys_SubSystem] FOREIGN KEY([SubSysID])
REFERENCES [dbo].[Sys_SubSystem] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_RoleFunc] CHECK CONSTRAINT [FK_Sys_RoleFunc_Sys_SubSystem]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleGroup]  WITH CHECK ADD  CONSTRAINT [FK_Sys_ModuleGroup_Sys_ModuleGroup] FOREIGN KEY([ParentID])
REFERENCES [dbo].[Sys_ModuleGroup] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleGroup] CHECK CONSTRAINT [FK_Sys_ModuleGroup_Sys_ModuleGroup]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleGroup]  WITH CHECK ADD  CONSTRAINT [FK_Sys_ModuleGroup_Sys_SubSystem] FOREIGN KEY([SubSysID])
REFERENCES [dbo].[Sys_SubSystem] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleGroup] CHECK CONSTRAINT [FK_Sys_ModuleGroup_Sys_SubSystem]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_Module]  WITH CHECK ADD  CONSTRAINT [FK_Sys_Module_Sys_ModuleGroup] FOREIGN KEY([ModuleGroupID])
REFERENCES [dbo].[Sys_ModuleGroup] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_Module] CHECK CONSTRAINT [FK_Sys_Module_Sys_ModuleGroup]");

            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleFunc]  WITH CHECK ADD  CONSTRAINT [FK_Sys_ModuleFunc_Sys_Module] FOREIGN KEY([ModuleID])
REFERENCES [dbo].[Sys_Module] ([ID])");
            objContext.ExecuteStoreCommand(@"ALTER TABLE [dbo].[Sys_ModuleFunc] CHECK CONSTRAINT [FK_Sys_ModuleFunc_Sys_Module]");
        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside N'...', for example O'Neil becomes
        /// O''Neil. Null stays null, and string.Format writes it as empty text, so a null
        /// Description is stored as N'' and not as NULL.
        /// </summary>
        internal static string ReplaceSingleQuote(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a complete SQL literal: null becomes NULL and a'b becomes N'a''b'.
        /// </summary>
        internal static string ValueForInsert(string value)
        {
            if (value == null)
            {
                return "NULL";
            }
            return string.Format("N'{0}'", value.Replace("'", "''"));
        }

        /// <summary>
        /// Resets every Sys_AutoNo counter to 1 and deletes all rows from the fixed workflow,
        /// message and attachment tables, with detail tables listed before their parents. It then
        /// empties every table of a non-system entity whose EntityType is neither 1 nor 2.
        /// Everything runs as one batch without a TransactionScope. First throws when dbId is not
        /// registered.
        /// </summary>
        internal static void ClearDB(int dbId, string pwd)
        {
            DBEntity dbData = GetData(pwd, false).Where(d => d.ID == dbId).First();
            EntityDesignEntities objContext = new EntityDesignEntities();
            CommonHelper.UpdateConnectString(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection, dbData);
            StringBuilder sb = new StringBuilder(@"update Sys_AutoNo set CurrentNo=1
                                            delete sys_message
                                            delete FM_JointHearingDetail
                                            delete FM_JointHearing
                                            delete FM_ActivityInstance
                                            delete FM_LineInstance
                                            delete FM_FlowInstance
                                            delete FM_FlowBiz
                                            delete AM_Attachment");
            
            sb.AppendLine();
            // Table names come from MD_Entity.TableName and are added to the delete statements as
            // they are.
            var es = objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where IsSystem=0 and EntityType != 1 and EntityType != 2");
            foreach (string entity in es)
            {
                sb.AppendLine("delete " + entity);
            }
            objContext.ExecuteStoreCommand(sb.ToString());
            objContext.Dispose();

        }
    }
}
