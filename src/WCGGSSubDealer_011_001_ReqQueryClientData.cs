/*
 * Loads the client data returned by the server into WCGRemarkSysMgr under the index cast to
 * EWCGClientDataType, then initialises the tutorial manager.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p011_ClientDataOp;

/// <summary>
/// 请求查询ClientData消息
/// </summary>
public class WCGGSSubDealer_011_001_ReqQueryClientData : WCGSubDealer<ZALSALIO_011_001_RetQueryClientData>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_011_001_RetQueryClientData _msg)
    {
        if (_msg == null)
        {
            return;
        }
        // A nonzero code shows a one-button dialog such as "Error：5" and skips both
        // initialisations.
        if (_msg.getErrorCode() != 0)
        {
            WCGPMesMgr.instance.showOneBtnMes("Error：" + _msg.getErrorCode(), "Confirm", null);
            return;
        }
		WCGSingleton<WCGRemarkSysMgr>.instance.initData((EWCGClientDataType)_msg.getIndex(), _msg.getData());

		WCGSingleton<WCGOutCombatTutorialMgr>.instance.init();
    }
}
