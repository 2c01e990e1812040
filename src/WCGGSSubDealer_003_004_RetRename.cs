/*
 * Handles the server's reply to a rename request. On error code 0 it stores the new name in
 * WCGPlayerMgr, shows a translated success tip, closes the rename scene if it is open, advances
 * the tutorial with RENAME_DONE, and reports RESET_NAME_SUC through processAD. Any other code
 * sends a tutorial FAIL step and shows a tip chosen by the code.
 */
using ZALSALIO;

public class WCGGSSubDealer_003_004_RetRename
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_004_RetRename>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_004_RetRename _msg)
    {
        if (_msg.getErrCode() == 0)
        {
            WCGSingleton<WCGPlayerMgr>.instance.setPlayerName(_msg.getNewName());
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*changeNameSuccess"));
            // The scene is quit only when it is entered, so a reply that arrives while the scene
            // is closed leaves it alone.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChangePlayerName>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneChangePlayerName>.instance.quitScene();
            }
            WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, (object)EWCGTutorialTriggerType.RENAME_DONE);

            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(
                WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID.ToString(),
                EWCGMivitoPHPEventIndex.RESET_NAME_SUC,
                string.Empty,
                true,
                false);
        }
        else
        {
            WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, (object)EWCGTutorialTriggerType.FAIL);
            // The tip key is built from the code; for example, code 3 looks up
            // "#*rename_failed_3".
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*rename_failed_{0}"
                , _msg.getErrCode())));
        }
    }

}
