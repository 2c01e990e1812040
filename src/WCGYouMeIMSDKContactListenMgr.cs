using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Receives contact events from the SDK and turns SDK codes into plain bools for LANRARIAYouMeIMSDKMgr.
/// </summary>
public class WCGYouMeIMSDKContactListenMgr : WCGSingleton<WCGYouMeIMSDKContactListenMgr> {
    public WCGYouMeIMSDKContactListenMgr() {
    }

    public void OnGetContact(List<YIMEngine.ContactsSessionInfo> contactLists) {
    }

    public void OnGetUserInfo(YIMEngine.ErrorCode code, string userID, YIMEngine.IMUserInfo userInfo) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retGetUserInfo(code == YIMEngine.ErrorCode.Success, userID, userInfo);
    }

    /// <summary>
    /// Online is true only for STATUS_ONLINE; checkIsLogin logs in again for anything else.
    /// </summary>
    public void OnQueryUserStatus(YIMEngine.ErrorCode code, string userID, YIMEngine.UserStatus status) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retQueryUserStatus(code == YIMEngine.ErrorCode.Success, userID, status == YIMEngine.UserStatus.STATUS_ONLINE);
    }
}
