/*
 * Forwards the custom room list reply to the room manager; when the message is null, it logs an
 * error and broadcasts an empty room list instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGSSubDealer_008_018_RetCustomRoomList : WCGSubDealer<ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_018_RetCustomRoomList>
{
    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_018_RetCustomRoomList _msg)
    {
        if (_msg == null)
        {
            Debug.LogError("ZALSALIO.p008_CustomGameOpt.ZALSALIO_008_018_RetCustomRoomList == null");
            // Listeners of ON_RET_CUSTOM_BATTLE_ROOM_LIST still receive a reply, holding zero
            // rooms, so they are not left waiting on a missing list.
            WinMsg.SendMsg(WinMsgType.ON_RET_CUSTOM_BATTLE_ROOM_LIST, new System.Object[] { new List<WCGCustomBattleRoomInfo>() });
            return;
        }

        WCGSingleton<WCGCustomBattleRoomMgr>.instance.onRetCustomRoomList(_msg);
    }
}
