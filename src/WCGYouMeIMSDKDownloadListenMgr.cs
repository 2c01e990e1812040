/*
 * Receives SDK download callbacks; the URL variant passes success as errorcode == Success, with
 * the source URL and save path, to the IM SDK manager.
 */
using UnityEngine;

public class WCGYouMeIMSDKDownloadListenMgr : WCGSingleton<WCGYouMeIMSDKDownloadListenMgr> {
    public WCGYouMeIMSDKDownloadListenMgr() {
    }

    public void OnDownload(YIMEngine.ErrorCode errorcode, YIMEngine.MessageInfoBase message, string strSavePath) {
    }

    public void OnDownloadByUrl(YIMEngine.ErrorCode errorcode, string strFromUrl, string strSavePath) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retDownloadFileByUrl(errorcode == YIMEngine.ErrorCode.Success, strFromUrl, strSavePath);
    }
}
