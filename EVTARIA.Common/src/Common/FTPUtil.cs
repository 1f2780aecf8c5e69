using System;
using EnterpriseDT.Net.Ftp;

namespace EVTARIA.Common
{
    /// <summary>
    /// FTP工具类
    /// </summary>
    public static class FTPUtil
    {
        /// <summary>
        /// 创建FTP连接
        /// </summary>
        /// <param name="ftp">FTP地址</param>
        /// <param name="ftpUser">用户名(部分使用密码)</param>
        /// <returns>FTP连接</returns>
        public static SecureFTPConnection CreateFTPConnection(string ftp, string ftpUser)
        {
            // A null, empty or blank address returns null instead of a connection, so callers must
            // check the result.
            if (String.IsNullOrWhiteSpace(ftp)) return null;

            var conn = new SecureFTPConnection();
            // 组件授权
            conn.LicenseOwner = "LICENSE_OWNER_PLACEHOLDER";
            conn.LicenseKey = "LICENSE_KEY_PLACEHOLDER";

            string ip;
            string lfp = null;
            string protocal = null;
            int port;

            var protFlag = ftp.IndexOf("://", StringComparison.Ordinal);

            // 判断是否含有协议串
            if (protFlag != -1)
            {
                protocal = ftp.Substring(0, protFlag);
                // lfp is still null here, so ParseFTP returns null unless a directory follows the
                // first slash.
                lfp = ParseFTP(ftp.Substring(protFlag + 3), lfp, out ip, out port);
            }
            else
            {
                lfp = ParseFTP(ftp, lfp, out ip, out port);
            }

            conn.ServerAddress = ip;
            conn.ServerPort = port;

            // ServerDirectory is set only when a path part was present.
            if (lfp != null)
                conn.ServerDirectory = lfp;

            if (protocal != null)
            {
                // Without a scheme the Protocol property is never assigned, so it keeps the
                // component's own value rather than the FTP fallback in GetFTPProtocal.
                conn.Protocol = GetFTPProtocal(protocal);
            }

            string username;
            var pwd = string.Empty; ;
            if (String.IsNullOrWhiteSpace(ftpUser))
            {
                // A blank user string logs in as anonymous with an empty password.
                username = "anonymous";
            }
            else
            {
                // Each slash splits the string, but only the first two pieces are used: u/p/w
                // gives user u and password p.
                var userInfo = ftpUser.Split('/');
                username = userInfo[0];
                if (userInfo.Length > 1)
                    pwd = userInfo[1];
            }
            conn.UserName = username;
            conn.Password = pwd;

            return conn;
        }

        /// <summary>
        /// 根据协议串获取FTP连接方式
        /// </summary>
        /// <param name="protocal">协议串</param>
        /// <returns>连接方式</returns>
        private static FileTransferProtocol GetFTPProtocal(string protocal)
        {
            // ToUpper makes the match case-insensitive, and unknown names such as ftps fall
            // through to plain FTP.
            switch (protocal.ToUpper())
            {
                case "HTTP":
                    return FileTransferProtocol.HTTP;
                case "SFTP":
                    return FileTransferProtocol.SFTP;
                case "FTPSEXPLICIT":
                    return FileTransferProtocol.FTPSExplicit;
                case "FTPSIMPLICIT":
                    return FileTransferProtocol.FTPSImplicit;
                default:
                    return FileTransferProtocol.FTP;
            }
        }

        private static string ParseFTP(string ftp, string serverDirectory, out string serverAddress, out int serverPort)
        {
            // Only the first slash separates host from directory, so host/a/b gives directory a/b.
            var poz = ftp.IndexOf('/');
            // 尝试获取远程目录
            if (poz == -1)
            {
                ParseFTP(ftp, out serverAddress, out serverPort);
            }
            else
            {
                // 处理FTP的字符串格式 例如：192.168.2.1:21/xxx
                ParseFTP(ftp.Substring(0, poz), out serverAddress, out serverPort);
                serverDirectory = ftp.Substring(poz + 1);
            }

            return serverDirectory;
        }

        /// <summary>
        /// Splits on every colon and uses the first two pieces. host:2121 gives port 2121, no colon
        /// gives port 21, and a non-numeric port makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private static void ParseFTP(string ftp, out string serverAddress, out int serverPort)
        {
            var ftpInfo = ftp.Split(':');
            // 不包含端口号则使用默认端口
            if (ftpInfo.Length == 1)
            {
                serverAddress = ftp;
                serverPort = 21;
                return;
            }
            serverAddress = ftpInfo[0];
            serverPort = Convert.ToInt32(ftpInfo[1]);
        }
    }
}
