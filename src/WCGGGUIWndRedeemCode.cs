/*
 * Redeem-code window on the ADDITION layer. Confirm sends the code in txtContent to the server as
 * a gift-by-code request. The reply reaches onRetGetGiftCode, which closes the window on success,
 * or otherwise plays the invalid animation and shows a reason tip. The label is cleared each time
 * the window is shown.
 */
using UnityEngine;

using GarvaFen;
using OBLANOR.p003_NormalOp;

public class WCGGGUIWndRedeemCode : _AWCGGGUIBasicWnd<WCGGGUIMonoRedeemCode>
{
	private static WCGGGUIWndRedeemCode             _g_instance = new WCGGGUIWndRedeemCode();

    public static WCGGGUIWndRedeemCode instance { get{ if( _g_instance == null ) { _g_instance = new WCGGGUIWndRedeemCode(); } return _g_instance; }}

    protected WCGGGUIWndRedeemCode() : base(EALUIWndLayer.ADDITION) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoRedeemCode.assetPath; } }
    protected override string _monoObjName   { get { return WCGGGUIMonoRedeemCode.objName;   } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        ALUGUICommon.setLabelTxt(wnd.txtContent, string.Empty);
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {

    }

    protected override void _onDiscard()
    {

    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.confirmBtn, _onClickCheckCode);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseBtn);
    }

    /// <summary>
    /// Empty or missing text never reaches the server: it shows the empty tip and plays the invalid
    /// animation when the view has one.
    /// </summary>
    private void _onClickCheckCode(GameObject _go)
    {
        if (wnd.txtContent == null || string.IsNullOrEmpty(wnd.txtContent.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_empty"));
            if (wnd.txtInvalidAni != null)
            {
                wnd.txtInvalidAni.Play();
            }
            return;
        }

        OBLANOR_003_022_ReqGetGiftByCode _reqLog = WCGGSWriter_003_PlayerOp.make_022_ReqGetGiftByCode();
        _reqLog.setGiftCode(wnd.txtContent.text);
        WCGGSClientListener.sendMsgByLog(_reqLog);
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        // Closing rolls the UI queue back one Esc step, the same step a successful redeem takes.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// Error code 0 means success. Any other code plays the invalid animation and then chooses a
    /// tip: the four known gift-code errors each have their own key, and any other value falls back
    /// to the same key as not-exists. Example: a used code shows the redeem_used tip and leaves the
    /// window open for another try.
    /// </summary>
    public void onRetGetGiftCode(int _errCode)
    {
        if(_errCode == 0)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
        else
        {
            if (wnd.txtInvalidAni != null)
            {
                wnd.txtInvalidAni.Play();
            }

            switch ((EWCGErrorType)_errCode)
            {
                case EWCGErrorType.GIFTCODE_PHP_RETURN_NOT_EXISTS:
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_invalid"));
                    break;
                case EWCGErrorType.GIFTCODE_PHP_RETURN_USED:
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_used"));
                    break;
                case EWCGErrorType.GIFTCODE_PHP_RETURN_FULL:
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_full"));
                    break;
                case EWCGErrorType.GIFTCODE_PHP_RETURN_EXPIRED:
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_overtime"));
                    break;
                default:
                    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*redeem_invalid"));
                    break;
            }
        }
    }
}
