using GarvaFen;
using UnityEngine;

/// <summary>
/// A spectator seat of a custom room in the short list beside the fight seats: the head of the
/// player on it and his state; a tap on a seat takes it.
/// </summary>
public class WCGGGUIWndCustomBattleOutAudienceItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleOutAudienceItem>
{
    private WCGGuiWndTexture _m_wHeadWnd = null;
    private WCGCustomBattleSlotInfo _m_siSlotInfo = null;

    public WCGGGUIWndCustomBattleOutAudienceItem(WCGGGUIMonoCustomBattleOutAudienceItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wHeadWnd)
        {
            _m_wHeadWnd.discardTexture();
        }
        _m_siSlotInfo = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wHeadWnd)
        {
            _m_wHeadWnd.discard();
        }
        _m_wHeadWnd = null;
        _m_siSlotInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.head)
        {
            _m_wHeadWnd = new WCGGuiWndTexture(wnd.head);
        }
        ALUGUICommon.combineBtnClick(wnd.ClickBtn, _onClick);
    }

    public void setSlotInfo(WCGCustomBattleSlotInfo _slotInfo)
    {
        _m_siSlotInfo = _slotInfo;
        if (null == wnd || null == _slotInfo)
        {
            return;
        }
        WCGTeamMemberInfo member = _slotInfo.IsHasPlayer ? _slotInfo.TeamMemberInfo : null;
        bool hasPlayer = null != member;
        bool isSelf = hasPlayer && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(member.UID);
        bool selfIsAudience = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsSelfAudience;

        ALUGUICommon.setGameObjEnable(wnd.allShowList, true);
        ALUGUICommon.setGameObjEnable(wnd.playerShowList, hasPlayer);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerShowList, !hasPlayer && !selfIsAudience);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerAndCanNotObShowList, !hasPlayer && selfIsAudience);
        ALUGUICommon.setGameObjEnable(wnd.selfPlayerShowList, isSelf);
        ALUGUICommon.setGameObjEnable(wnd.PlayerReadyShowList, hasPlayer && member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.playerNotReadyShowList, hasPlayer && !member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.PlayerOffLineShowList, hasPlayer && member.IsOffLine);
        if (null != _m_wHeadWnd)
        {
            if (hasPlayer)
            {
                _m_wHeadWnd.setTexture(member.PlayerIcon);
            }
            else
            {
                _m_wHeadWnd.discardTexture();
            }
        }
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
