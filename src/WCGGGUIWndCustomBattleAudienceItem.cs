/*
 * Draws one spectator seat of the custom room and turns taps on it into room requests. _showSeat
 * receives the seat's member, or null for an empty seat. It sets every visible part from three
 * facts: whether a player sits there, whether that player is the local player, and whether the
 * local player is the room host. The empty-seat look also depends on whether the local player is
 * already a spectator. The kick and move taps read the slot info kept by the seat item base and
 * send its slot id to the custom battle protocol manager.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A spectator seat of a custom room seen from inside it: the player on it (head, name, ready or
/// offline), or an empty seat. The host may kick the spectator or move him; a player may take an
/// empty seat.
/// </summary>
public class WCGGGUIWndCustomBattleAudienceItem : _ATWCGGGUIWndCustomBattleSeatItem<WCGGGUIMonoCustomBattleAudienceItem>
{
    public WCGGGUIWndCustomBattleAudienceItem(WCGGGUIMonoCustomBattleAudienceItem _wnd) : base(_wnd) { }

    protected override RawImage _headImage
    {
        get { return wnd.head; }
    }

    protected override void _initButtons()
    {
        ALUGUICommon.combineBtnClick(wnd.kickBtn, _onClickKick);
        ALUGUICommon.combineBtnClick(wnd.exchangeBtn, _onClickMoveSlot);
        ALUGUICommon.combineBtnClick(wnd.seatBtn, _onClickMoveSlot);
    }

    /// <summary>
    /// Example: the host looking at another player's seat sees the kick and exchange parts and
    /// buttons. On the host's own seat both stay hidden, because isSelf is true.
    /// </summary>
    protected override void _showSeat(WCGTeamMemberInfo _member)
    {
        WCGCustomBattleTeamMemberMgr memberMgr = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
        bool hasPlayer = null != _member;
        bool isSelf = hasPlayer && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_member.UID);
        bool selfIsHost = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(memberMgr.HostID);

        ALUGUICommon.setGameObjEnable(wnd.playerShowList, hasPlayer);
        // An empty seat shows the takeable look and the seat button only while the local player is
        // not a spectator. For a spectator the other empty look shows instead.
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerShowList, !hasPlayer && !memberMgr.IsSelfAudience);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerAndCanNotObShowList, !hasPlayer && memberMgr.IsSelfAudience);
        ALUGUICommon.setGameObjEnable(wnd.canKickShowList, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.canExchangeShowList, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.PlayerReadyShowList, hasPlayer && _member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.playerNotReadyShowList, hasPlayer && !_member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.PlayerOffLineShowList, hasPlayer && _member.IsOffLine);
        ALUGUICommon.setGameObjEnable(wnd.readyGo, hasPlayer && _member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.kickBtn, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.exchangeBtn, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.seatBtn, !hasPlayer && !memberMgr.IsSelfAudience);

        ALUGUICommon.setLabelTxt(wnd.NameText, hasPlayer ? _member.Name : string.Empty);
    }

    /// <summary>
    /// Kicking needs a player on the seat, so an empty or missing slot sends nothing.
    /// </summary>
    private void _onClickKick(GameObject _go)
    {
        if (null == _m_siSlotInfo || !_m_siSlotInfo.IsHasPlayer)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendKickMsg(_m_siSlotInfo.SlotId);
    }

    /// <summary>
    /// Both the exchange button (shown to the host on another player's seat) and the seat button
    /// (shown on an empty seat) land here and send the same exchange request for this slot. Unlike
    /// kick, it does not check for a player.
    /// </summary>
    private void _onClickMoveSlot(GameObject _go)
    {
        if (null == _m_siSlotInfo)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendExchangeWithSlot(_m_siSlotInfo.SlotId);
    }
}
