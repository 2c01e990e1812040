/*
 * Shows a translated success tip when an icon change succeeds.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_011_RetChangeIcon
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_011_RetChangeIcon>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_011_RetChangeIcon _msg)
    {
        // Any non-zero code, positive or negative, ends the handler here and shows no tip.
        if (_msg.getErrorCode() != 0)
            return;

        WCGGGUIWndCenterTips.instance.showTextInfo(
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*change_icon_success"));
    }
}
