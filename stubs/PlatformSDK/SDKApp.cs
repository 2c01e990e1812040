// Stand-in for the app system part of the game's Android SDK bridge (main id 1): permissions
// (granted), init and update (this install is the newest the platform has), the device's
// configuration, downloads of the game's web configuration (posted to the address the game gives,
// with the request's other fields as form fields), copies out of the installed package
// (StreamingAssets; there are no expansion files here), deleting files and leaving the app. The
// platform shows no exit box of its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using UnityEngine;

namespace PlatformSDK
{
    /// <summary>
    /// deal answers the request by its subId and returns false for any other subId, which
    /// SDKActivity then fails. The posts answer later from a worker task, and every other case
    /// answers or fails before deal returns.
    /// </summary>
    internal static class SDKApp
    {
        private static readonly HttpClient _g_hcClient = new HttpClient();

        internal static bool deal(SDKRequest _req)
        {
            switch (_req.subId)
            {
                case 1:
                    _req.answer(new { language = CultureInfo.CurrentUICulture.Name, debugFile = string.Empty, isLiuhai = 0 });
                    return true;
                case 2:
                case 3:
                    _req.answer(null);
                    return true;
                case 4:
                    _req.answer(_deviceConfig());
                    return true;
                case 5:
                    _post(_req, "phpUrlForLogin", "phpUrlForLoginConfig");
                    return true;
                case 6:
                    _post(_req, "url", "gameBeforeNotice");
                    return true;
                case 12:
                    _post(_req, "url", "gameGoodsConfig");
                    return true;
                case 7:
                    _copyFromPackage(_req);
                    return true;
                case 8:
                    _deleteFile(_req);
                    return true;
                case 9:
                    _req.fail(new { callbackId = _req.num("callbackId"), srcFilePath = _req.str("srcFilePath"), targetFilePath = _req.str("targetFilePath") });
                    return true;
                case 10:
                    _req.answer(null);
                    Application.Quit();
                    return true;
                case 11:
                    _req.answer(new { isHave = 0 });
                    return true;
                case 13:
                    _req.answer(new { isShow = 0 });
                    return true;
            }
            return false;
        }

        private static object _deviceConfig()
        {
            return new
            {
                udid = SDKStore.deviceId,
                osVersion = RuntimeInformation.OSDescription,
                deviceModel = Environment.MachineName,
                networkType = NetworkInterface.GetIsNetworkAvailable() ? "1" : "0",
                deviceResolution = Screen.height + "*" + Screen.width,
                language = CultureInfo.CurrentUICulture.Name,
                numCores = Environment.ProcessorCount
            };
        }

        // Posts the request's fields but the address to the address; the answer holds the reply's
        // text under _answerKey.
        private static void _post(SDKRequest _req, string _urlKey, string _answerKey)
        {
            string url = _req.str(_urlKey);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (var field in _req.data.EnumerateObject())
            {
                if (field.Name != _urlKey)
                {
                    fields[field.Name] = _req.str(field.Name) ?? string.Empty;
                }
            }
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await _g_hcClient.PostAsync(url, new FormUrlEncodedContent(fields)))
                    {
                        string text = await response.Content.ReadAsStringAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            _req.answer(new Dictionary<string, string> { { _answerKey, text } });
                            return;
                        }
                        Debug.LogError("SDKApp: " + url + " answered " + (int)response.StatusCode);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("SDKApp: " + url + ": " + e.Message);
                }
                _req.fail(null);
            });
        }

        // srcFilePath is a path in the package's StreamingAssets.
        private static void _copyFromPackage(SDKRequest _req)
        {
            string src = _req.str("srcFilePath");
            string target = _req.str("targetFilePath");
            object answer = new { callbackId = _req.num("callbackId"), srcFilePath = src, targetFilePath = target };
            string srcPath = Path.Combine(Application.streamingAssetsPath, src ?? string.Empty);
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(target) || !File.Exists(srcPath))
            {
                _req.fail(answer);
                return;
            }
            string targetDir = Path.GetDirectoryName(Path.GetFullPath(target));
            Directory.CreateDirectory(targetDir);
            File.Copy(srcPath, target, true);
            _req.answer(answer);
        }

        private static void _deleteFile(SDKRequest _req)
        {
            string path = _req.str("filePath");
            if (string.IsNullOrEmpty(path))
            {
                _req.fail(null);
                return;
            }
            File.Delete(path);
            _req.answer(new { callbackId = _req.num("callbackId"), filePath = path });
        }
    }
}
