/*
 * Wraps one SFTP client per instance, used in the order SSHConnect, file operations,
 * SSHDisconnect; SSHDisconnect also disposes the client, so an instance serves a single session.
 * Each operation runs its work through Try, which logs any exception and reports false. A failed
 * connect is therefore not raised: the later calls fail and log one by one. Operations that
 * produce a list or a name fill a captured local inside the action and return it after Try.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace TorsaLix
{
    /// <summary>
    /// The player's files over SFTP: host Config.ipAddress, port, user and password from the
    /// settings (SshPort, SshUser, SshPassword). Remote paths come first. Failures are written to
    /// the console and give an empty list, false or null.
    /// </summary>
    public class SSHManager
    {
        private readonly SftpClient client;

        public SSHManager()
        {
            Properties.Settings s = Properties.Settings.Default;
            client = new SftpClient(Config.ipAddress, s.SshPort, s.SshUser, s.SshPassword);
            // Limits how long connecting may take to ten seconds.
            client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(10);
        }

        public void SSHConnect()
        {
            Try("connect " + client.ConnectionInfo.Host + ":" + client.ConnectionInfo.Port, () => client.Connect());
        }

        public void SSHDisconnect()
        {
            if (client.IsConnected) client.Disconnect();
            client.Dispose();
        }

        /// <summary>
        /// The regular files of remoteDir as "name|save time"; names starting with '.' or '_'
        /// (such as _active.json) are the player's own and not listed.
        /// </summary>
        public List<string> SSHListFiles(string remoteDir)
        {
            List<string> list = new List<string>();
            // If listing fails, the list comes back empty or holding only the names added before
            // the error.
            Try("list " + remoteDir, () =>
            {
                foreach (ISftpFile f in client.ListDirectory(remoteDir))
                    if (f.IsRegularFile && !f.Name.StartsWith(".") && !f.Name.StartsWith("_"))
                        list.Add(f.Name + "|" + f.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"));
            });
            return list;
        }

        public void SSHDownloadFileList(string remoteDir, string[] names, string localDir)
        {
            // A trailing '/' is trimmed, so "dir" and "dir/" give the same path; each result is
            // ignored, so one failed file does not stop the others.
            foreach (string name in names)
                SSHDownloadFile(remoteDir.TrimEnd('/') + "/" + name, Path.Combine(localDir, name));
        }

        public bool SSHDownloadFile(string remotePath, string localPath)
        {
            return Try("download " + remotePath, () =>
            {
                // The file is read into memory first, so the local folder is made and the file
                // written only after a successful download.
                using (MemoryStream ms = new MemoryStream())
                {
                    client.DownloadFile(remotePath, ms);
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    File.WriteAllBytes(localPath, ms.ToArray());
                }
            });
        }

        /// <summary>Uploads (overwriting) into remotePath, making its folder if missing.</summary>
        public bool SSHUploadFile(string remotePath, string localPath)
        {
            return Try("upload " + remotePath, () =>
            {
                // For "/var/a/b.json" dir is "/var/a"; for "/b.json" it is "", which skips the
                // folder check.
                string dir = remotePath.Substring(0, remotePath.LastIndexOf('/'));
                if (dir != "" && !client.Exists(dir)) client.CreateDirectory(dir);
                using (FileStream fs = File.OpenRead(localPath))
                    client.UploadFile(fs, remotePath, true);
            });
        }

        public bool SSHDeleteFile(string remotePath)
        {
            return Try("delete " + remotePath, () => client.DeleteFile(remotePath));
        }

        public bool SSHRenameFile(string fromPath, string toPath)
        {
            return Try("rename " + fromPath, () =>
            {
                // Throwing here makes Try report false instead of letting the rename meet an
                // existing file.
                if (client.Exists(toPath)) throw new IOException(toPath + " exists");
                client.RenameFile(fromPath, toPath);
            });
        }

        /// <summary>
        /// Copies remotePath beside itself as "name_copy.ext" (or name_copy2, …) and returns the
        /// new bare file name; null on failure.
        /// </summary>
        public string SSHDuplicateFile(string remotePath)
        {
            string created = null;
            Try("duplicate " + remotePath, () =>
            {
                int slash = remotePath.LastIndexOf('/');
                string dir = remotePath.Substring(0, slash + 1);
                string name = Path.GetFileNameWithoutExtension(remotePath), ext = Path.GetExtension(remotePath);
                string candidate = name + "_copy" + ext;
                // For "/d/report.pdf" the candidates are report_copy.pdf, then report_copy2.pdf,
                // report_copy3.pdf and so on, until one is free.
                for (int i = 2; client.Exists(dir + candidate); i++) candidate = name + "_copy" + i + ext;
                using (MemoryStream ms = new MemoryStream())
                {
                    client.DownloadFile(remotePath, ms);
                    // Rewinds after the download so the upload reads the bytes from the start.
                    ms.Position = 0;
                    client.UploadFile(ms, dir + candidate, false);
                }
                // Set only after the upload, so any failure returns null.
                created = candidate;
            });
            return created;
        }

        /// <summary>
        /// True only when the action finished without an exception.
        /// </summary>
        private static bool Try(string what, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("SSH " + what + ": " + ex.Message);
                return false;
            }
        }
    }
}
