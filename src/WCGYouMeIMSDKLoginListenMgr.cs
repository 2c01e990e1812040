/*
 * Relays SDK login and logout callbacks to the IM SDK manager; AlreadyLogin counts as success just
 * like Success, and logout is always reported as successful.
 */
using UnityEngine;

public class WCGYouMeIMSDKLoginListenMgr : WCGSingleton<WCGYouMeIMSDKLoginListenMgr> {
    public WCGYouMeIMSDKLoginListenMgr() {
    }

    public void OnLogin(YIMEngine.ErrorCode errorcode, string strYouMeID) {
        bool _iErrorCode = ((errorcode == YIMEngine.ErrorCode.Success) || (errorcode == YIMEngine.ErrorCode.AlreadyLogin));
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retLoginSDK(_iErrorCode, strYouMeID);
    }

    public void OnLogout() {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retLogoutSDK(true);
    }
}
