/*
 * Gift code redemption bar: the exchange button sends the typed code to the server, and the
 * ON_RECEIVE_GIFT_EXCHANGE_CODE message reports the result. A nonzero result plays the invalid
 * animation and shows a tip chosen from the error type. An empty input is rejected locally with
 * the same animation. The prefab path and object name come from the constructor, so the owner
 * decides which prefab this bar loads.
 */
using UnityEngine;

using System;

using GarvaFen;

public class WCGGGUIWndPlayerDetailsGiftKeyBar :
    _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoPlayerDetailsGiftKeyBar>
{
    /// <summary>
    /// Set once in the constructor and returned by _monoAssetPath and _monoObjName respectively.
    /// </summary>
    private string           _m_sAssetPath = string.Empty;
    private string           _m_sObjName = string.Empty;

    public WCGGGUIWndPlayerDetailsGiftKeyBar(
        string _assetPath,
        string _objName,
        Transform _parent) : base(_parent)
    {
        _m_sAssetPath = _assetPath;
        _m_sObjName = _objName;
    }

    protected override string                   _monoAssetPath
    {
        get
        {
            return _m_sAssetPath;
        }
    }

    protected override string                   _monoObjName
    {
        get
        {
            return _m_sObjName;
        }
    }

    protected override ALResourceCore           _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override Texture                  _defaultReplaceTexture
    {
        get
        {
            return WCGGameCommonInfo.instance.obj.defaultTexture;
        }
    }

    protected override _AALUITextureCacheMgr    _textureCacheMgr
    {
        get
        {
            return WCGGGUITextureCacheMgr.instance;
        }
    }


    /// <summary>
    /// Unregisters the result handler that _onWndInitDone added.
    /// </summary>
    protected override void _onDiscard()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RECEIVE_GIFT_EXCHANGE_CODE, _onReceiveErrCode);
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.exchangedBtn, _onExchangeBtnClick);

        WinMsg.RegisterMsg(WinMsgType.ON_RECEIVE_GIFT_EXCHANGE_CODE, _onReceiveErrCode);
    }

    /// <summary>
    /// objs[0] must be an int error code; 0 means success and shows nothing. Codes not listed below
    /// fall back to the invalid-code text, which is the same text as the not-exists case.
    /// </summary>
    private void _onReceiveErrCode(params object[] objs)
    {
        int errCode = (int)objs[0];
        if (errCode != 0)
        {
            if (wnd.invalidAnim != null)
                wnd.invalidAnim.Play();
                
            switch ((EWCGErrorType)errCode)
            {
            case EWCGErrorType.GIFTCODE_PHP_RETURN_NOT_EXISTS:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_invalid"));
                break;

            case EWCGErrorType.GIFTCODE_PHP_RETURN_USED:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_used"));
                break;

            case EWCGErrorType.GIFTCODE_PHP_RETURN_FULL:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_full"));
                break;

            case EWCGErrorType.GIFTCODE_PHP_RETURN_EXPIRED:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_overtime"));
                break;

            case EWCGErrorType.GIFTCODE_PHP_RETURN_HAVE_GOT_ONE:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_get_one"));
                break;

            default:
                WCGGGUIWndCenterTips.instance.showTextInfo(
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_invalid"));
                break;
            }
        }
    }

    /// <summary>
    /// A missing input field or empty text shows the empty tip and plays the invalid animation
    /// without contacting the server. Otherwise the text is sent exactly as typed, with no
    /// trimming, so text made only of spaces passes this check. The outcome arrives later through
    /// _onReceiveErrCode.
    /// </summary>
    private void _onExchangeBtnClick(GameObject _go)
    {
        if (wnd.keyInputField == null
            || String.IsNullOrEmpty(wnd.keyInputField.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_empty"));
            if (wnd.invalidAnim != null)
                wnd.invalidAnim.Play();

            return;
        }
        else
        {
            var send = WCGGSWriter_003_PlayerOp.make_022_ReqGetGiftByCode();
            send.setGiftCode(wnd.keyInputField.text);
            WCGGSClientListener.sendMsgByLog(send);
        }
    }
}
