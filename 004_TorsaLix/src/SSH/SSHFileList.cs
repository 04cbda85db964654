using System;
using System.Collections.Generic;

namespace TorsaLix
{
    /// <summary>
    /// The player's media files, one list a kind (images, videos, pdf under /var/www/html/files/),
    /// as SSHManager lists them ("name|save time"). UpdateLists refreshes the kinds flagged true.
    /// </summary>
    public static class SSHFileList
    {
        public static readonly string[] Kinds = { "image", "video", "pdf" };
        public static readonly string[] RemoteDirs = { "/var/www/html/files/images/", "/var/www/html/files/videos/", "/var/www/html/files/pdf/" };
        public static readonly string[] WebPrefixes = { "/files/images/", "/files/videos/", "/files/pdf/" };
        private static readonly List<string>[] lists = { new List<string>(), new List<string>(), new List<string>() };

        /// <summary>Raised after every refresh.</summary>
        public static event Common.NotifyEmpty ListsUpdated;

        public static List<string> GetList(string kind)
        {
            return lists[Math.Max(0, Array.IndexOf(Kinds, kind))];
        }

        public static void UpdateLists(bool[] which)
        {
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            for (int i = 0; i < lists.Length && i < which.Length; i++)
            {
                if (!which[i]) continue;
                lists[i] = ssh.SSHListFiles(RemoteDirs[i]);
                lists[i].Sort();
            }
            ssh.SSHDisconnect();
            if (ListsUpdated != null) ListsUpdated();
        }
    }
}
