// Stand-in for EnterpriseDT's SecureFTPConnection with the members that FTPUtil and the
// service's AutoImportData call; the transfers are done by FluentFTP.
using System;
using System.Linq;
using FluentFTP;

namespace EnterpriseDT.Net.Ftp
{
    public enum FileTransferProtocol
    {
        FTP,
        FTPSExplicit,
        FTPSImplicit,
        SFTP,
        HTTP
    }

    public class FTPFile
    {
        public string Name { get; set; }
        public bool Dir { get; set; }
        public DateTime LastModified { get; set; }
        public long Size { get; set; }
    }

    public class SecureFTPConnection : IDisposable
    {
        private FtpClient _client;

        /// <summary>
        /// The licence owner and key are stored and never checked in this stub; the real
        /// SecureFTPConnection needs a valid licence before it connects.
        /// </summary>
        public string LicenseOwner { get; set; }
        public string LicenseKey { get; set; }
        public string ServerAddress { get; set; }
        public int ServerPort { get; set; } = 21;
        public string ServerDirectory { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public FileTransferProtocol Protocol { get; set; } = FileTransferProtocol.FTP;

        public void Connect()
        {
            // SFTP throws NotSupportedException here, because the FluentFTP client only speaks FTP
            // and FTPS; the real SecureFTPConnection supports SFTP.
            if (Protocol == FileTransferProtocol.SFTP || Protocol == FileTransferProtocol.HTTP)
                throw new NotSupportedException("Protocol " + Protocol + " is not supported");
            _client = new FtpClient(ServerAddress, UserName, Password, ServerPort);
            if (Protocol == FileTransferProtocol.FTPSExplicit)
                _client.Config.EncryptionMode = FtpEncryptionMode.Explicit;
            else if (Protocol == FileTransferProtocol.FTPSImplicit)
                _client.Config.EncryptionMode = FtpEncryptionMode.Implicit;
            _client.Connect();
            if (!string.IsNullOrEmpty(ServerDirectory))
                _client.SetWorkingDirectory(ServerDirectory);
        }

        public FTPFile[] GetFileInfos()
        {
            return _client.GetListing().Select(i => new FTPFile
            {
                Name = i.Name,
                Dir = i.Type == FtpObjectType.Directory,
                LastModified = i.Modified,
                Size = i.Size
            }).ToArray();
        }

        public void DownloadFile(string localPath, string remoteFile)
        {
            var status = _client.DownloadFile(localPath, remoteFile);
            if (status == FtpStatus.Failed)
                throw new InvalidOperationException("Download of " + remoteFile + " failed");
        }

        public void Close()
        {
            if (_client != null) _client.Disconnect();
        }

        public void Dispose()
        {
            if (_client != null) _client.Dispose();
        }
    }
}
