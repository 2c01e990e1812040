/*
 * Acts on the confirm type the server reports. For the three match types it queues a prepare
 * window for that type. For custom teaming it either queues the custom battle ready window and
 * sets up voice, or asks the server for room info. A non-zero error code only logs, and other
 * types are ignored.
 */
using UnityEngine;

public class WCGGSSubDealer_003_021_RetQueryConfirmType
: WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_021_RetQueryConfirmType>
{
    //====================================================================================================
    protected override void _dealProtocolByLog(
        PelneVia._IALProtocolDealer _dealer,
        ZALSALIO.p003_NormalOp.ZALSALIO_003_021_RetQueryConfirmType _msg)
    {
        if (_msg.getErrCode() != 0)
        {
            Debug.Log("---003_021_RetQueryConfirmType--_msg.getErrCode() != 0");
            return;
        }

        // The raw value is cast straight to the enum; a value with no matching branch falls
        // through every branch and does nothing.
        EWCGComfirmingStateType _type = (EWCGComfirmingStateType)_msg.getConfirmType();
        if (_type == EWCGComfirmingStateType.NORMAL_MATCH ||
            _type == EWCGComfirmingStateType.EQUATABLE_MATCH ||
            _type == EWCGComfirmingStateType.CASUAL_MATCH)
        {            
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueuePrepareQualifyingStage(_type));
        }
        else if (_type == EWCGComfirmingStateType.CUSTOM_TEAMING)
        {
            // A non-empty campList shows the ready window now; an empty one sends a room info
            // query instead.
            if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList.Count > 0)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCustomBattleReadyNode());
                // The voice bar is refreshed from LANRARIACustomBattleVoiceMgr's current enable,
                // microphone and speaker states before createCustomBattleTeamSuc is called.
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQuickChat>.instance.refreshVoiceBar(
                    WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.isEnableVoice(),
                    WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setMicroOn,
                    WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.setSpeakerOn);

                WCGSingleton<LANRARIACustomBattleVoiceMgr>.instance.createCustomBattleTeamSuc();
            }
            else
            {
                WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendQueryRoomInfoMsg();
            }
        }
    }
    //====================================================================================================]
}
