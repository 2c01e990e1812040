using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A spectator seat of a custom room in the short list beside the fight seats: the head of the
/// player on it and his state; a tap on a seat takes it.
/// </summary>
public class WCGGGUIWndCustomBattleOutAudienceItem : _ATWCGGGUIWndCustomBattleSeatItem<WCGGGUIMonoCustomBattleOutAudienceItem>
{
    public WCGGGUIWndCustomBattleOutAudienceItem(WCGGGUIMonoCustomBattleOutAudienceItem _wnd) : base(_wnd) { }

    protected override RawImage _headImage
    {
        get { return wnd.head; }
    }

    protected override void _initButtons()
    {
        ALUGUICommon.combineBtnClick(wnd.ClickBtn, _onClick);
    }

    protected override void _showSeat(WCGTeamMemberInfo _member)
    {
        bool hasPlayer = null != _member;
        bool isSelf = hasPlayer && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_member.UID);
        bool selfIsAudience = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsSelfAudience;

        ALUGUICommon.setGameObjEnable(wnd.allShowList, true);
        ALUGUICommon.setGameObjEnable(wnd.playerShowList, hasPlayer);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerShowList, !hasPlayer && !selfIsAudience);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerAndCanNotObShowList, !hasPlayer && selfIsAudience);
        ALUGUICommon.setGameObjEnable(wnd.selfPlayerShowList, isSelf);
        ALUGUICommon.setGameObjEnable(wnd.PlayerReadyShowList, hasPlayer && _member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.playerNotReadyShowList, hasPlayer && !_member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.PlayerOffLineShowList, hasPlayer && _member.IsOffLine);
    }

    /// <summary>
    /// An empty seat is taken; a seat with a player does nothing.
    /// </summary>
    private void _onClick(GameObject _go)
    {
        if (null == _m_siSlotInfo || _m_siSlotInfo.IsHasPlayer)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendExchangeWithSlot(_m_siSlotInfo.SlotId);
    }
}
