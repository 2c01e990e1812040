// Stand-in for the event tracking part of the game's Android SDK bridge (main id 4): it records
// each event the game reports (the game's own events, the channel's and the web ones, the bound
// email) with its fields, in the order reported.
using System.Collections.Generic;

namespace PlatformSDK
{
    internal static class SDKTracking
    {
        // "subId data" of each event.
        internal static readonly List<string> events = new List<string>();

        internal static bool deal(SDKRequest _req)
        {
            if (_req.subId < 5 || _req.subId > 8)
            {
                return false;
            }
            lock (events)
            {
                events.Add(_req.subId + " " + _req.data.GetRawText());
            }
            _req.answer(null);
            return true;
        }
    }
}
