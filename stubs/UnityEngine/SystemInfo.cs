// Stand-in for the Unity engine (UnityEngine.dll): facts about the device the player runs on.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        // A stable id of this machine and user (hex of a hash of their names).
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        // The processor's frequency in MHz (from /proc/cpuinfo where there is one, else 0).
        public static int processorFrequency
        {
            get
            {
                try
                {
                    foreach (string line in File.ReadLines("/proc/cpuinfo"))
                    {
                        if (!line.StartsWith("cpu MHz"))
                            continue;
                        string v = line.Substring(line.IndexOf(':') + 1).Trim();
                        return (int)double.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                return 0;
            }
        }

        // The battery's charge from 0 to 1 (from the first battery under /sys/class/power_supply),
        // -1 when the machine has none.
        public static float batteryLevel
        {
            get
            {
                const string dir = "/sys/class/power_supply";
                try
                {
                    if (!Directory.Exists(dir))
                        return -1f;
                    foreach (string supply in Directory.GetDirectories(dir))
                    {
                        string type = Path.Combine(supply, "type");
                        string capacity = Path.Combine(supply, "capacity");
                        if (!File.Exists(type) || File.ReadAllText(type).Trim() != "Battery" || !File.Exists(capacity))
                            continue;
                        int percent;
                        if (int.TryParse(File.ReadAllText(capacity).Trim(), out percent))
                            return Math.Clamp(percent, 0, 100) / 100f;
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                return -1f;
            }
        }
    }
}
