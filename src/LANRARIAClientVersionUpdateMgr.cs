/*
 * Decides whether the running client needs an update by copying the forced and prompt flags,
 * target version and update URL from the login config singleton into fields. checkClientVersion
 * calls the stored finish callback and stops when neither flag is set, when the version or URL is
 * empty, or when the target version equals the SDK-reported client version. Otherwise it shows a
 * dialog: forced mode gives one button that opens the URL, and prompt mode adds a cancel button.
 */
using System;
using UnityEngine;

public class LANRARIAClientVersionUpdateMgr : WCGSingleton<LANRARIAClientVersionUpdateMgr> {

    bool _m_bIsForcedUpdate = false;        //強制升級flag
    bool _m_bIsPromptUpdateClient = false;  //提示升級flag
    /// <summary>
    /// Stored across calls, so the dialog button lambdas can call it after checkClientVersion has
    /// returned.
    /// </summary>
    System.Action _m_dClientVersionUpdateFinish;	//Client 版本號檢測升級流程結束時執行方法
    string _m_sNewClientVersionNum = string.Empty;  //最新版本號
    string _m_sNewClientUpdateUrl = string.Empty;   //最新版本升級url
    bool _m_bIsFristCheck = true;   //是不是第1次檢查自己的版本是否最新
    public LANRARIAClientVersionUpdateMgr() {
        this._m_bIsFristCheck = true;
    }

    /// <summary>
    /// 檢查現ClientVersion是否需要升級
    /// </summary>
    public void checkClientVersion(System.Action _updateFinish) {
        // Returns without calling any callback when this flag is false.
        if (!this._m_bIsFristCheck) {
            return;
        }

        // A null argument keeps any previously stored callback instead of clearing it.
        if (_updateFinish != null) {
            this._m_dClientVersionUpdateFinish = _updateFinish;
        }

        this._m_bIsForcedUpdate = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.isForcedUpdateClient;
        this._m_bIsPromptUpdateClient = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.isPromptUpdateClient;
        this._m_sNewClientVersionNum = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.newClientVersion;
        this._m_sNewClientUpdateUrl = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.newClientUpdateUrl;

        //如果沒有強制升級和提示升級
        if (!this._m_bIsForcedUpdate && !this._m_bIsPromptUpdateClient) {
            if (this._m_dClientVersionUpdateFinish != null) {
                this._m_dClientVersionUpdateFinish();
            }
            return;
        }

        //如果最新版號和升級url資料不正確
        if (this._m_sNewClientVersionNum == null || this._m_sNewClientVersionNum.Length < 1 || this._m_sNewClientUpdateUrl == null || this._m_sNewClientUpdateUrl.Length < 1) {
            if (this._m_dClientVersionUpdateFinish != null) {
                this._m_dClientVersionUpdateFinish();
            }
            return;
        }

        //如果Client版本號和後台設定之版本號一樣
        string _curClientVer = WCGSingleton<WCGSDKDataMgr>.instance.clientVersion;
        // An exact string comparison, so "1_2_0" and "1.2.0" count as different versions and lead
        // to a dialog.
        if (_curClientVer.Equals(this._m_sNewClientVersionNum)) {
            if (this._m_dClientVersionUpdateFinish != null) {
                this._m_dClientVersionUpdateFinish();
            }
            return;
        }
        // For display only, e.g. "1_2_3" becomes "1.2.3"; the URL and comparison use the raw
        // value.
        string _newClientVerStr = this._m_sNewClientVersionNum.Replace('_', '.');

        //強制升級模式
        if (this._m_bIsForcedUpdate) {
            // The finish callback is not called in this branch, so the flow only goes on from the
            // dialog by opening the URL.
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(@"#*forcedupdateclientversiontip", new object[] { _newClientVerStr }), WCGSingleton<WCGTextTranslate>.instance.getLanguage(@"#*forcedupdate"), () => {
                this._OpenNewClientVersionUrl(this._m_sNewClientUpdateUrl);
            });
        }
        else if (this._m_bIsPromptUpdateClient) {
            // Cancel calls the finish callback, while OK opens the URL without calling it.
            WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(@"#*promptupdateclientversiontip", new object[] { _newClientVerStr }), WCGSingleton<WCGTextTranslate>.instance.getLanguage(@"#*promptupdatecancel"), () => {
                if (this._m_dClientVersionUpdateFinish != null) {
                    this._m_dClientVersionUpdateFinish();
                }
            }, WCGSingleton<WCGTextTranslate>.instance.getLanguage(@"#*promptupdateok"), () => {
                this._OpenNewClientVersionUrl(this._m_sNewClientUpdateUrl);
            });
        }

    }

    private void _OpenNewClientVersionUrl(string _url) {
        // URLs that are null or shorter than five characters, such as "abcd", are ignored without
        // notice.
        if (_url == null || _url.Length < 5) {
            return;
        }

        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqOpenURL(_url);
    }
}
