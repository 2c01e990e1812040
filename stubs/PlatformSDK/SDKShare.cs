// Stand-in for the sharing part of the game's Android SDK bridge (main id 8): a plain share service
// with two share platforms (FACEBOOK and VK, the game's EWCGAppSharePlatformType numbers 1 and 2)
// and the game's own share bar. It posts nothing anywhere: as billing keeps its orders, it records
// each share (the platform, 0 for its own share window, with the title, content, link and local
// image) and answers it done; a share of a local image that is not there fails.
using System.Collections.Generic;
using System.IO;

namespace PlatformSDK
{
    public static class SDKShare
    {
        public class Share
        {
            public int platform;
            public string title;
            public string content;
            public string shareUrl;
            public string localImageUrl;
        }

        private static readonly int[] _g_arrPlatforms = { 1, 2 };
        private static readonly List<Share> _g_lShares = new List<Share>();

        // The shares done, in their order.
        public static IReadOnlyList<Share> shares { get { return _g_lShares; } }

        internal static bool deal(SDKRequest _req)
        {
            switch (_req.subId)
            {
                case 1:
                    _req.answer(new { isEnable = 1 });
                    return true;
                case 2:
                    _req.answer(null);
                    return true;
                case 3:
                case 6:
                    string image = _req.str("localImageUrl");
                    if (!string.IsNullOrEmpty(image) && !File.Exists(image))
                    {
                        _req.fail(null);
                        return true;
                    }
                    lock (_g_lShares)
                    {
                        _g_lShares.Add(new Share { platform = 6 == _req.subId ? _req.num("sharePlatformType") : 0, title = _req.str("title"),
                            content = _req.str("content"), shareUrl = _req.str("shareUrl"), localImageUrl = image });
                    }
                    _req.answer(null);
                    return true;
                case 4:
                    _req.answer(new { sharePlatformNum = _g_arrPlatforms.Length });
                    return true;
                case 5:
                    int index = _req.num("index");
                    if (index < 0 || index >= _g_arrPlatforms.Length)
                    {
                        _req.fail(null);
                        return true;
                    }
                    _req.answer(new { index = index, sharePlatformType = _g_arrPlatforms[index] });
                    return true;
                case 7:
                    _req.answer(new { isShow = 1 });
                    return true;
            }
            return false;
        }
    }
}
