/*
 * Sets playerInfo.BindEmailAdress from the email address in the reply.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_015_RetQueryBindingInfo
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_015_RetQueryBindingInfo>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer, 
        ZALSALIO.p003_NormalOp.ZALSALIO_003_015_RetQueryBindingInfo _msg)
    {
        // Null and empty both count as no address, so "" takes this branch and sets the flag true.
        // Any other address sets it false and hides the main window's binding view.
        if (_msg.getEmailaddr() == null || _msg.getEmailaddr() == string.Empty)
        {
            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.BindEmailAdress = true;
        }
        else
        {
            WCGGGUIWndMain.instance.chgEmailBindingView(false);               

            WCGSingleton<WCGPlayerMgr>.instance.playerInfo.BindEmailAdress = false;
        }
    }
}
