/*
 * Handles the activation-code check reply. Any error code other than NONE shows a localized error
 * dialog and marks the code window as wrong. Success hides the verification panel on the loading
 * scene.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 返回验证激活码结果
/// </summary>
public class WCGLSSubDealer_001_006_RetEnterSNCode : WCGSubDealer<WCGLS2GC_001_006_RetEnterSNCode>
{
	public WCGLSSubDealer_001_006_RetEnterSNCode()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_006_RetEnterSNCode _msg)
    {
        if (_msg.getErrCode() != (int)EWCGLS2GCErrCodeType.NONE)
        {
            // The text key is built from the code, e.g. code 3 looks up "#*actice_code_error_3",
            // so each code needs its own translation entry.
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*actice_code_error_" + _msg.getErrCode()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
            WCGPGUIWndActivationCodeVerification.instance.showCodeError();
        }
        else
        {
            _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.chgActivationCodeVerificationShow(false);
        }
	}
}
