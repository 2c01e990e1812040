/*
 * Draws one lobby room row and turns clicks on it into a join request. setRoomInfo keeps the room
 * info and redraws every label, mark and button from it. The two buttons wired in _onWndInitDone
 * both read that kept info when clicked. The grade icon window is built only when its view exists,
 * and it is reset and discarded with the row.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// One room of the custom battle lobby: id, host, match size, map, lowest grade, players and
/// spectators, its settings marks, and the buttons to join it or watch it.
/// </summary>
public class WCGGGUIWndCustomBattleRoomItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleRoomItem>
{
    private WCGGGUIWndGradeIcon _m_wGradeIcon = null;
    /// <summary>
    /// Kept by setRoomInfo even when the view is missing, so a click asks for the room last given;
    /// reset and discard clear it, after which clicks do nothing.
    /// </summary>
    private WCGCustomBattleRoomInfo _m_riRoomInfo = null;

    public WCGGGUIWndCustomBattleRoomItem(WCGGGUIMonoCustomBattleRoomItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wGradeIcon)
        {
            _m_wGradeIcon.resetWnd();
        }
        _m_riRoomInfo = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wGradeIcon)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
        _m_riRoomInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnJoin, _onClickJoin);
        // The watch button uses the same handler as join, so both send the same request.
        ALUGUICommon.combineBtnClick(wnd.btnAudience, _onClickJoin);
    }

    public void setRoomInfo(WCGCustomBattleRoomInfo _roomInfo)
    {
        _m_riRoomInfo = _roomInfo;
        if (null == wnd || null == _roomInfo)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtRoomId, _roomInfo.roomId);
        ALUGUICommon.setLabelTxt(wnd.txtHostName, _roomInfo.hostName);
        // At most one of the three size marks is on; a match type other than these three shows
        // none.
        ALUGUICommon.setGameObjEnable(wnd.oneToOneMark, _roomInfo.matchType == EWCGCustomMatchType.ONE_TO_ONE);
        ALUGUICommon.setGameObjEnable(wnd.twoTotwoMark, _roomInfo.matchType == EWCGCustomMatchType.TWO_TO_TWO);
        ALUGUICommon.setGameObjEnable(wnd.threeToThreeMark, _roomInfo.matchType == EWCGCustomMatchType.THREE_TO_THREE);
        ALUGUICommon.setLabelTxt(wnd.txtMapName, null == _roomInfo.customBattle ? string.Empty : WCGSingleton<WCGTextTranslate>.instance.getLanguage(_roomInfo.customBattle.name));
        if (null != _m_wGradeIcon)
        {
            _m_wGradeIcon.showWnd();
            // A room with no grade limit passes id 0 to the icon.
            _m_wGradeIcon.setGrades(null == _roomInfo.joinGrade ? 0 : _roomInfo.joinGrade.id);
        }
        // Shown as current over maximum: 3 players of 4 gives "3/4".
        ALUGUICommon.setLabelTxt(wnd.txtFightNum, _roomInfo.curFightNum + "/" + _roomInfo.maxFightNum);
        ALUGUICommon.setLabelTxt(wnd.txtObNum, _roomInfo.curOBNum + "/" + _roomInfo.maxOBNum);

        ALUGUICommon.setGameObjEnable(wnd.btnJoin, _roomInfo.roomState == EWCGCustomRoomState.CAN_FIGHT);
        // The watch button needs both the CAN_OB state and isCanOB; a room in CAN_FIGHT shows join
        // only.
        ALUGUICommon.setGameObjEnable(wnd.btnAudience, _roomInfo.roomState == EWCGCustomRoomState.CAN_OB && _roomInfo.isCanOB);
        ALUGUICommon.setGameObjEnable(wnd.goRoomFullMark, _roomInfo.roomState == EWCGCustomRoomState.FULL);
        ALUGUICommon.setGameObjEnable(wnd.goLockMark, _roomInfo.isNeedPassword);

        // Each setting turns one object on and its opposite off, so one of each pair is visible.
        ALUGUICommon.setGameObjEnable(wnd.openOBShow, _roomInfo.isCanOB);
        ALUGUICommon.setGameObjEnable(wnd.closeOBShow, !_roomInfo.isCanOB);
        ALUGUICommon.setGameObjEnable(wnd.lockShow, _roomInfo.isNeedPassword);
        ALUGUICommon.setGameObjEnable(wnd.unlockShow, !_roomInfo.isNeedPassword);
        ALUGUICommon.setGameObjEnable(wnd.unlockHide, _roomInfo.isNeedPassword);
        ALUGUICommon.setGameObjEnable(wnd.openEquiteShow, _roomInfo.isEquite);
        ALUGUICommon.setGameObjEnable(wnd.closeEquiteShow, !_roomInfo.isEquite);
    }

    /// <summary>
    /// Asks to join with no password; for a locked room the server's answer opens the password
    /// check.
    /// </summary>
    private void _onClickJoin(GameObject _go)
    {
        if (null == _m_riRoomInfo)
        {
            return;
        }
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqJoinCustomRoom(_m_riRoomInfo.roomId, string.Empty, false);
    }
}
