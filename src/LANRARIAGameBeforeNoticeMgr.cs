/*
 * Fetches the pre-game notice text over the SDK bridge once the PHP login config is ready, then
 * runs the callback given to reqGameBeforeNotice. When no PHP login URL exists or the config
 * download has not succeeded, the callback runs at once and no request goes out. Otherwise each
 * call sends one request and raises a try counter; setGameBeforeNoticeMsg clears the counter,
 * stores the decoded text and runs the same callback. Once the counter passes two, a dialog offers
 * quitting or retrying from zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LANRARIAGameBeforeNoticeMgr : WCGSingleton<LANRARIAGameBeforeNoticeMgr>
{
    private Action _m_dGameBeforeNoticeSuc;
    private string _m_sGameBeforeNoticeMsg;
    /// <summary>
    /// Requests sent since the last reset; cleared by setGameBeforeNoticeMsg or by a retry with the
    /// reset flag.
    /// </summary>
    private int _m_iTryDownloadIndex;

    public LANRARIAGameBeforeNoticeMgr()
    {
        _m_sGameBeforeNoticeMsg = string.Empty;
        _m_iTryDownloadIndex = 0;
    }
    public string gameBeforeNoticeMsg
    {
        get
        {
            return _m_sGameBeforeNoticeMsg;
        }
    }
    /// <summary>
    /// Re-sends with the callback stored by the last reqGameBeforeNotice; without the reset flag
    /// this call counts toward the three-send limit.
    /// </summary>
    public void retryDownloadGameBeforeNotice(bool _resetTryDownLoadIndex = false)
    {
        if (_resetTryDownLoadIndex)
        {
            _m_iTryDownloadIndex = 0;
        }
        reqGameBeforeNotice(_m_dGameBeforeNoticeSuc);
    }
    public void reqGameBeforeNotice(Action _onGameBeforeNoticeSuc)
    {
        _m_dGameBeforeNoticeSuc = _onGameBeforeNoticeSuc;
        //没有配置PHP的URL直接进入游戏
        if (WCGSingleton<WCGPHPConfigMgr>.instance.getPHPURLForLogin() == null)
        {
            Debug.Log("PHP URL 没有配置");
            if (_m_dGameBeforeNoticeSuc != null)
			{
                _m_dGameBeforeNoticeSuc();
			}
            return;
        }
        //没有下载PHP配置成功直接进入游戏
        else if (WCGSingleton<WCGPHPConfigMgr>.instance.isDownloadSuc == false)
        {
            Debug.LogError("PHP  配置没有下载成功");
            if (_m_dGameBeforeNoticeSuc != null)
            {
                _m_dGameBeforeNoticeSuc();
            }
            return;
        }
        else if (_m_iTryDownloadIndex > 2)
        {
            // Counts 1, 2 and 3 are used by three sends, so the fourth call lands here: nothing is
            // sent and the callback waits until the retry button resets the counter.
            Debug.LogError("PHP游戏前公告尝试下载：" + _m_iTryDownloadIndex + "次失败,请检查PHP后台游戏前公告配置下载地址和网络后重新启动游戏尝试！");
            WCGPMesMgr.instance.showTwoBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*phpgamebeforenoticedownloadfail"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"),
                delegate ()
                {
                    //断开网络重启
                    Application.Quit();
                }
                , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*try"),
                delegate ()
                {
                    //继续尝试访问PHP获取PHP配置信息
                    retryDownloadGameBeforeNotice(true);
                });
        }
        else
        {
            // Counted before sending, so the check above sees how many requests already went out.
            _m_iTryDownloadIndex++;
            int _wGameBeforeNoticeId = 501;//游戏前公告
            int _wGameId = int.Parse(WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.gameId);
            int _wPlatformId = WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId;
            int _wLanguageType = (int)WCGGameSetting.instance.getCurrentLanguage();
            // The type path is appended straight after userSignUrl, with no separator added.
            string _wConnAddress= string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl,
            "/Source/index/type/501");
            WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(1, 6,
                new WCGSDK2GC_001_006_RetGameBeforeNotice(), WCGGC2SDK_001_006_ReqGameBeforeNotice.makeData(_wConnAddress, _wGameBeforeNoticeId, _wGameId, _wPlatformId, _wLanguageType));
        }
    }
    public void setGameBeforeNoticeMsg(string _msg)
    {
        // Cleared first, so even a null reply lets the next request start from zero; on null the
        // stored text and callback are left alone.
        _m_iTryDownloadIndex = 0;
        if (_msg==null)
        {
            Debug.LogError("游戏前公告 为 null");
            return;
        }
        _m_sGameBeforeNoticeMsg = jsonDecode(_msg);
        if (_m_dGameBeforeNoticeSuc != null)
        {
            _m_dGameBeforeNoticeSuc();
        }
    }
    public string jsonDecode(string jsondata)
    {
        // Null or empty text comes back unchanged.
        if (string.IsNullOrEmpty(jsondata))
        {
            return jsondata;
        }
        // Only the &lt; and &gt; entities are turned back; other entities stay as written.
        return jsondata.Replace("&lt;", "<").Replace("&gt;", ">");
    }
}
