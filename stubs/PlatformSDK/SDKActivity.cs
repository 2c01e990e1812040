// Stand-in for the game's Android activity, the Java side of its platform SDK bridge: the game
// calls connectUnityToSDK with a request {"mainId", "subId", "callback", "data"} (data: the
// request's fields as JSON text) and gets the answer {"errorcode", "callback", "data"} through
// UnityPlayer.UnitySendMessage to the connectSDKToUnity method of the script on the GameObject
// named unityObjectName, in a later frame. Requests sent without a callback (0 or below) get no
// answer. The platform here has the app system (main id 1, SDKApp), accounts (2, SDKAccounts),
// billing (3, SDKBilling), event tracking (4, SDKTracking), the device (5, SDKDevice) and sharing
// (8, SDKShare); it has no remote push, Google game services or help desk (7, 9, 10): those
// requests, as any it does not know, fail.
using System;
using com.unity3d.player;
using UnityEngine;

namespace PlatformSDK
{
    public class SDKActivity
    {
        // The errorcode of a failed request.
        internal const int ERROR_FAIL = 1;

        // The GameObject whose script takes the answers (WCGUnitySDKAccess in the game).
        public static string unityObjectName = "WCGUnitySDKAccess";

        public void connectUnityToSDK(string _jsonStr)
        {
            UnityPlayer.startMessagePump();
            SDKRequest request = SDKRequest.parse(_jsonStr);
            if (null == request)
            {
                Debug.LogError("SDKActivity: not a request: " + _jsonStr);
                return;
            }
            bool isKnown;
            try
            {
                switch (request.mainId)
                {
                    case 1: isKnown = SDKApp.deal(request); break;
                    case 2: isKnown = SDKAccounts.deal(request); break;
                    case 3: isKnown = SDKBilling.deal(request); break;
                    case 4: isKnown = SDKTracking.deal(request); break;
                    case 5: isKnown = SDKDevice.deal(request); break;
                    case 8: isKnown = SDKShare.deal(request); break;
                    default: isKnown = false; break;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                request.fail(null);
                return;
            }
            if (!isKnown)
            {
                request.fail(null);
            }
        }
    }
}
