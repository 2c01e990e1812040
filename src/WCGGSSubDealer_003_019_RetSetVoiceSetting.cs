/*
 * Applies the voice setting echoed in the server reply. On error code 0 it stores the speaker and
 * microphone flags in WCGPlayerMgr. Any other code leaves both flags unchanged and shows nothing.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_019_RetSetVoiceSetting
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_019_RetSetVoiceSetting>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_019_RetSetVoiceSetting _msg)
    {
        if (_msg.getErrCode() != 0)
        {
        }
        else
        {
            // Both flags are read from the same voice setting object in the reply and set one
            // after the other.
            WCGSingleton<WCGPlayerMgr>.instance.setPlayerSpeakerState(_msg.getVoiceSetting().getIsSpeakerOn());
            WCGSingleton<WCGPlayerMgr>.instance.setPlayerMaicroState(_msg.getVoiceSetting().getIsMicroOn());
        }
    }
    //====================================================================================================]

}
