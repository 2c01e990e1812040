/*
 * Handles the notice that an activation code must be checked by showing the verification panel on
 * the loading scene; a successful code-check reply hides it again.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 返回需要激活码验证通知 
/// </summary>
public class WCGLSSubDealer_001_050_OnNotifyNeedCheckSN : WCGSubDealer<WCGLS2GC_001_050_OnNotifyNeedCheckSN>
{
	public WCGLSSubDealer_001_050_OnNotifyNeedCheckSN()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_050_OnNotifyNeedCheckSN _msg)
    {
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.chgActivationCodeVerificationShow(true);
	}
}
