// Stand-in for the device part of the game's Android SDK bridge (main id 5): opening an address,
// restarting the app (it ends; the user starts it again), permissions (granted), local
// notifications (kept until cleared) and the free and total storage of the real disk, in bytes.
// There is no external storage here.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PlatformSDK
{
    internal static class SDKDevice
    {
        // The storage kinds the game asks for (EWCGStorageSizeType).
        private const int _INTERNAL_TOTAL = 1;
        private const int _INTERNAL_AVAILABLE = 2;

        // The local notifications to show, by their id: their fields as JSON.
        private static readonly Dictionary<int, string> _g_dicPushes = new Dictionary<int, string>();

        internal static bool deal(SDKRequest _req)
        {
            switch (_req.subId)
            {
                case 1:
                    Application.OpenURL(_req.str("openUrl"));
                    _req.answer(null);
                    return true;
                case 2:
                    _req.answer(null);
                    Application.Quit();
                    return true;
                case 3:
                    _req.answer(new { callbackId = _req.num("callbackId") });
                    return true;
                case 4:
                    _g_dicPushes[_req.num("pushId")] = _req.data.GetRawText();
                    _req.answer(null);
                    return true;
                case 8:
                    _g_dicPushes.Clear();
                    _req.answer(null);
                    return true;
                case 6:
                    string path = _req.str("path");
                    DriveInfo drive = string.IsNullOrEmpty(path) ? null : _driveOf(path);
                    if (null == drive)
                    {
                        _req.fail(null);
                        return true;
                    }
                    _req.answer(new { size = drive.AvailableFreeSpace.ToString() });
                    return true;
                case 7:
                    int type = _req.num("typeId");
                    DriveInfo internalDrive = _driveOf(Application.persistentDataPath);
                    if (null == internalDrive || (_INTERNAL_TOTAL != type && _INTERNAL_AVAILABLE != type))
                    {
                        _req.fail(null);
                        return true;
                    }
                    long size = _INTERNAL_TOTAL == type ? internalDrive.TotalSize : internalDrive.AvailableFreeSpace;
                    _req.answer(new { size = size.ToString() });
                    return true;
            }
            return false;
        }

        // The mounted drive that holds _path (the one whose root is the longest start of it).
        private static DriveInfo _driveOf(string _path)
        {
            string full = Path.GetFullPath(_path).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            DriveInfo best = null;
            int bestLength = -1;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                string root = d.RootDirectory.FullName.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                if (d.IsReady && full.StartsWith(root) && root.Length > bestLength)
                {
                    best = d;
                    bestLength = root.Length;
                }
            }
            return best;
        }
    }
}
