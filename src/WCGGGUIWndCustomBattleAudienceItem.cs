using GarvaFen;
using UnityEngine;

/// <summary>
/// A spectator seat of a custom room seen from inside it: the player on it (head, name, ready or
/// offline), or an empty seat. The host may kick the spectator or move him; a player may take an
/// empty seat.
/// </summary>
public class WCGGGUIWndCustomBattleAudienceItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleAudienceItem>
{
    private WCGGuiWndTexture _m_wHeadWnd = null;
    private WCGCustomBattleSlotInfo _m_siSlotInfo = null;

    public WCGGGUIWndCustomBattleAudienceItem(WCGGGUIMonoCustomBattleAudienceItem _wnd) : base(_wnd) { }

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
        ALUGUICommon.combineBtnClick(wnd.kickBtn, _onClickKick);
        ALUGUICommon.combineBtnClick(wnd.exchangeBtn, _onClickMoveSlot);
        ALUGUICommon.combineBtnClick(wnd.seatBtn, _onClickMoveSlot);
    }

    public void setSlotInfo(WCGCustomBattleSlotInfo _slotInfo)
    {
        _m_siSlotInfo = _slotInfo;
        if (null == wnd || null == _slotInfo)
        {
            return;
        }
        WCGCustomBattleTeamMemberMgr memberMgr = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance;
        WCGTeamMemberInfo member = _slotInfo.IsHasPlayer ? _slotInfo.TeamMemberInfo : null;
        bool hasPlayer = null != member;
        bool isSelf = hasPlayer && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(member.UID);
        bool selfIsHost = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(memberMgr.HostID);

        ALUGUICommon.setGameObjEnable(wnd.playerShowList, hasPlayer);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerShowList, !hasPlayer && !memberMgr.IsSelfAudience);
        ALUGUICommon.setGameObjEnable(wnd.nullPlayerAndCanNotObShowList, !hasPlayer && memberMgr.IsSelfAudience);
        ALUGUICommon.setGameObjEnable(wnd.canKickShowList, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.canExchangeShowList, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.PlayerReadyShowList, hasPlayer && member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.playerNotReadyShowList, hasPlayer && !member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.PlayerOffLineShowList, hasPlayer && member.IsOffLine);
        ALUGUICommon.setGameObjEnable(wnd.readyGo, hasPlayer && member.IsReady);
        ALUGUICommon.setGameObjEnable(wnd.kickBtn, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.exchangeBtn, hasPlayer && selfIsHost && !isSelf);
        ALUGUICommon.setGameObjEnable(wnd.seatBtn, !hasPlayer && !memberMgr.IsSelfAudience);

        ALUGUICommon.setLabelTxt(wnd.NameText, hasPlayer ? member.Name : string.Empty);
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

    private void _onClickKick(GameObject _go)
    {
        if (null == _m_siSlotInfo || !_m_siSlotInfo.IsHasPlayer)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendKickMsg(_m_siSlotInfo.SlotId);
    }

    private void _onClickMoveSlot(GameObject _go)
    {
        if (null == _m_siSlotInfo)
        {
            return;
        }
        WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendExchangeWithSlot(_m_siSlotInfo.SlotId);
    }
}
