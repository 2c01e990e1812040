/*
 * Handles the reply to binding an email address. On a non-zero code it shows a tip and stops.
 * Otherwise it hides the main window's binding view and closes the email binding scene if it is
 * open.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_014_RetBindingMail
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_014_RetBindingMail>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_014_RetBindingMail _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            // The code is appended to the text as it is; for example, code 2 shows
            // "#*Email_adress_binding2", and getLanguage is not called.
            WCGGGUIWndCenterTips.instance.showTextInfo("#*Email_adress_binding" + _msg.getErrCode());
            return;
        }

        WCGGGUIWndMain.instance.chgEmailBindingView(false);
        // The scene is quit only when it is entered.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmailBinding>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmailBinding>.instance.quitScene();
        }
    }
}
