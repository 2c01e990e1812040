// Stand-in for YouMe's IM service, as the IM SDK stand-in reaches it: the users that logged in
// (their info and whether they are online) and the files uploaded to it (speech recordings), which
// it keeps in a folder of its own and hands out by URL (a file: URL of that folder).
using System;
using System.Collections.Generic;
using System.IO;

namespace YIMEngine
{
    internal static class IMService
    {
        private static readonly Dictionary<string, IMUserInfo> _g_dicUserInfo = new Dictionary<string, IMUserInfo>();
        private static readonly HashSet<string> _g_hsOnlineUsers = new HashSet<string>();

        private static string _storeDir
        {
            get
            {
                string dir = Path.Combine(Path.GetTempPath(), "youme-im-service");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        internal static void login(string _userID)
        {
            _g_hsOnlineUsers.Add(_userID);
        }

        internal static void logout(string _userID)
        {
            _g_hsOnlineUsers.Remove(_userID);
        }

        internal static bool isOnline(string _userID)
        {
            return _g_hsOnlineUsers.Contains(_userID);
        }

        internal static void setUserInfo(string _userID, IMUserInfo _info)
        {
            _g_dicUserInfo[_userID] = _info;
        }

        // null when the user never set any info.
        internal static IMUserInfo getUserInfo(string _userID)
        {
            IMUserInfo info = null;
            _g_dicUserInfo.TryGetValue(_userID, out info);
            return info;
        }

        // Keeps a copy of the file and gives the URL it is downloaded by.
        internal static string upload(string _localPath)
        {
            string storedPath = Path.Combine(_storeDir, Guid.NewGuid().ToString("N") + Path.GetExtension(_localPath));
            File.Copy(_localPath, storedPath);
            return new Uri(storedPath).AbsoluteUri;
        }

        // Copies the file that _url names to _savePath; false when the URL names no uploaded file.
        internal static bool download(string _url, string _savePath)
        {
            Uri uri;
            if (!Uri.TryCreate(_url, UriKind.Absolute, out uri) || !uri.IsFile)
            {
                return false;
            }
            string storedPath = Path.GetFullPath(uri.LocalPath);
            if (!storedPath.StartsWith(Path.GetFullPath(_storeDir), StringComparison.Ordinal) || !File.Exists(storedPath))
            {
                return false;
            }
            string saveDir = Path.GetDirectoryName(Path.GetFullPath(_savePath));
            Directory.CreateDirectory(saveDir);
            File.Copy(storedPath, _savePath, true);
            return true;
        }
    }
}
