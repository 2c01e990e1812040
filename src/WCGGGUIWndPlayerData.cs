/*
 * Fills one player's row on the battle settlement screen: portrait, grade, honor badges, per-stat
 * labels, MVP score and marks, the win picture and a highlight for the local player. setItem
 * stores the player info, room type and interaction mode and pushes them to the sub-windows.
 * refreshInteractiveType later swaps the mode and re-evaluates the add-friend and report buttons
 * using the stored info. Each button hides once clicked, through a click flag that show and reset
 * clear, and a done marker for the current mode appears. Confirming a report sends the chosen
 * types to the server as a bit mask.
 */
using System;
using UnityEngine;
using GarvaFen;
using LitJson;
using System.Collections.Generic;

public class WCGGGUIWndPlayerData : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerData>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon = null;

    //战绩上显示的段位信息
    private WCGGGUIWndGradeIcon _m_wGradesIconWnd = null;

    /// <summary>
    /// Last info passed to setItem; the click handlers and refreshInteractiveType read it later.
    /// </summary>
    private WCGBattleResultInfo.BattleGroupInfo _m_playerInfo = null;

    private WCGGGUIWndBattlePlayerHonor _m_wPlayerHonor = null;

    //是否需要显示交互用按钮
    private EWCGRoomType _m_eRoomType = EWCGRoomType.NULL;
    /// <summary>
    /// Which interaction the row offers; only ADD_FRIEND and REPORT can show a button or a done
    /// marker.
    /// </summary>
    private EWCGBattleSettlementInteractive _m_eInteractiveType = EWCGBattleSettlementInteractive.NULL;
    /// <summary>
    /// Set by the click or confirm handler. While a flag is true its button stays hidden and its
    /// done marker can show; show and reset clear both flags.
    /// </summary>
    private bool _m_bHasClickAddFriendBtn = false;
    private bool _m_bHasClickReportedBtn = false;

    public WCGGGUIWndPlayerData(WCGGGUIMonoPlayerData _wnd) : base(_wnd)
    {/*NOTHING TO DO NOW*/}

    protected override void _onDiscard()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
        if (null != _m_wGradesIconWnd)
        {
            _m_wGradesIconWnd.discard();
        }
        _m_wGradesIconWnd = null;
        if (null != _m_wPlayerHonor)
        {
            _m_wPlayerHonor.discard();
        }
        _m_wPlayerHonor = null;
    }

    protected override void _onHideWnd()
    {
        //NOTHING TODO NOW.
    }
    protected override void _onReset()
    {
        if (null != _m_wPlayerIcon)
        {
            _m_wPlayerIcon.resetWnd();
        }
        if (null != _m_wGradesIconWnd)
        {
            _m_wGradesIconWnd.resetWnd();
        }
        if (null != _m_wPlayerHonor)
        {
            _m_wPlayerHonor.resetWnd();
        }

        _m_bHasClickAddFriendBtn = false;
        _m_bHasClickReportedBtn = false;
    }

    protected override void _onShowWnd()
    {
        // A fresh show clears both click flags, so the next button refresh can offer them again.
        _m_bHasClickAddFriendBtn = false;
        _m_bHasClickReportedBtn = false;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (wnd.monoPlayerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        if (wnd.monoGradeIcon != null)
        {
            _m_wGradesIconWnd = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        if (wnd.playerHonorMono != null)
        {
            _m_wPlayerHonor = new WCGGGUIWndBattlePlayerHonor(wnd.playerHonorMono);
        }

        // Initial state: the win picture and all MVP groups are hidden, and _showMVP acts only for
        // MVP rows.
        ALUGUICommon.setGameObjEnable(wnd.victoryPic, false);

        ALUGUICommon.combineBtnClick(wnd.btnAddFriend, _onClickAddFriendButton);
        for (int i = 0; i < wnd.mvpShowInfo.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(wnd.mvpShowInfo[i].showList, false);
        }//init 隐藏显示

        ALUGUICommon.combineBtnClick(wnd.btnReport, _onClickReport);
    }

    public void setItem(WCGBattleResultInfo.BattleGroupInfo _info, EWCGRoomType _roomType, EWCGBattleSettlementInteractive _type)
    {
        // Rows without team or player data are ignored and keep whatever they showed before.
        if (null == _info || null == _info.team || null == _info.team.Player)
        {
            return;
        }
        _m_playerInfo = _info;
        _m_eRoomType = _roomType;
        _m_eInteractiveType = _type;

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerInfo(_info.team.Player.playerHeadPic, _info.team.Player.playerName, "", _info.team.Player.iconBgk);
        }

        if (_m_wGradesIconWnd != null)
        {
            _m_wGradesIconWnd.setGrades(_info.grades, _info.starHoner, _info.legendscore);
        }

        showVictory(_info.team.TeamState == EWCGTeamState.WIN);
        // Called with 0, which leaves the tower images untouched.
        grayTowerImage(0);

        //是否存在交互按钮
        _refreshInteractiveButtons(_info, _roomType, _type);
        //填充各个数据
        _setRefInfoSum(_info.team, _info.mvpScore);
        if (_m_wPlayerHonor != null)
        {
            _m_wPlayerHonor.refreshHonorShow(_info);
        }
        _showMVP(_info.team.TeamState, _info.isMvp);
        _setSelfShow(_info.team.Player.isCurPlayer);
    }

    //是否对应的交互界面显示
    private void _refreshInteractiveButtons(WCGBattleResultInfo.BattleGroupInfo _info, EWCGRoomType _roomType, EWCGBattleSettlementInteractive _type)
    {
        if (null == wnd)
        {
            return;
        }

        // Each button is shown only when its own check passes. At most one can pass, since each
        // check requires a different mode.
        ALUGUICommon.setGameObjEnable(wnd.btnAddFriend, isNeedShowAddFriendButton(_info, _roomType, _type));
        ALUGUICommon.setGameObjEnable(wnd.btnReport, isNeedShowReport(_info, _roomType, _type));

        _refreshInteractiveDoneShow(_type);
    }

    //是否对应交互操作已完成按钮
    private void _refreshInteractiveDoneShow(EWCGBattleSettlementInteractive _type)
    {
        if (null == wnd)
        {
            return;
        }
        //是否已完成
        bool hasDone = false;
        // Any mode other than the two interactions counts as not done, which hides every done
        // marker.
        if (_type == EWCGBattleSettlementInteractive.ADD_FRIEND)
        {
            hasDone = _m_bHasClickAddFriendBtn;
        }
        else if (_type == EWCGBattleSettlementInteractive.REPORT)
        {
            hasDone = _m_bHasClickReportedBtn;
        }
        //具体显示
        WCGGGUIInteractiveDoneShowUI item = null;
        for (int i = 0; i < wnd.interactiveDoneShowList.Count; ++i)
        {
            item = wnd.interactiveDoneShowList[i];
            if (item == null)
            {
                continue;
            }
            // Only the marker whose type matches the current mode can show, and only after its
            // click; for example, mode REPORT after a confirmed report shows the REPORT entry and
            // hides the rest.
            ALUGUICommon.setGameObjEnable(item.showList, item.type == _type && hasDone == true);
        }
    }

    //处理外部交互类型的改变
    public void refreshInteractiveType(EWCGBattleSettlementInteractive _type)
    {
        // Reuses the stored info and room type; before any setItem the stored info is null, so
        // both buttons stay hidden.
        _m_eInteractiveType = _type;
        _refreshInteractiveButtons(_m_playerInfo, _m_eRoomType, _m_eInteractiveType);
    }
    //----

    private void _setSelfShow(bool _self)
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.selfPlayerShowList, _self);
    }

    private void _showMVP(EWCGTeamState _teamState, bool _mvp)
    {
        if (!_mvp)
        {
            return;
        }
        if (null == wnd)
        {
            return;
        }
        wnd.setMvpShow(_teamState);
    }

    private void _setRefInfoSum(WCGBattleTeam _team, float _mvpScore)
    {
        if (_team == null || _team.DataAnalysisMgr == null)
        {
            return;
        }
        if (null == wnd)
        {
            return;
        }

        PlayerDataItem item;
        for (int i = 0; i < wnd.itemList.Count; ++i)
        {
            item = wnd.itemList[i];
            if (item == null)
            {
                continue;
            }
            // Each configured label gets the team analysis value for its own stat type.
            ALUGUICommon.setLabelTxt(wnd.itemList[i].itemInfoText, _team.DataAnalysisMgr.getPlayerDataWithType(item.type));
        }

        // One decimal place, so 12.34 shows as 12.3.
        ALUGUICommon.setLabelTxt(wnd.mvpScore, _mvpScore.ToString("f1"));
    }

    /// <summary>
    /// Shown only when every test passes: the mode is ADD_FRIEND, the friend feature is unlocked,
    /// the player is neither the local player nor already a friend, is not an AI in a custom game,
    /// and has not been clicked yet.
    /// </summary>
    private bool isNeedShowAddFriendButton(WCGBattleResultInfo.BattleGroupInfo _info, EWCGRoomType _roomType, EWCGBattleSettlementInteractive _type)
    {
        if (_info == null || _info.team == null || _info.team.Player == null)
        {
            return false;
        }
        if (_type != EWCGBattleSettlementInteractive.ADD_FRIEND)
        {
            return false;
        }
        if (WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(EWCGLockFuncType.FRIEND) == false)
        {
            return false;
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_info.team.Player.uid))
        {
            return false;
        }
        var friend = WCGSingleton<WCGFriendMgr>.instance.getFriend(_info.team.Player.uid);
        if (friend != null)
        {
            return false;
        }
        if (_roomType == EWCGRoomType.CUSTOM_GAME && _info.team.Player.IsAi)
        {
            return false;
        }
        if (_m_bHasClickAddFriendBtn)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same shape as the add-friend check, without the unlock and friend tests, but it also refuses
    /// during replay or audience battle stages.
    /// </summary>
    private bool isNeedShowReport(WCGBattleResultInfo.BattleGroupInfo _info, EWCGRoomType _roomType, EWCGBattleSettlementInteractive _type)
    {
        if (_info == null || _info.team == null || _info.team.Player == null)
        {
            return false;
        }
        if (_type != EWCGBattleSettlementInteractive.REPORT)
        {
            return false;
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_info.team.Player.uid))
        {
            return false;
        }
        if (_roomType == EWCGRoomType.CUSTOM_GAME && _info.team.Player.IsAi)
        {
            return false;
        }
        if (_AWCGGStageBattle.instance is WCGGStageBattleReplay || _AWCGGStageBattle.instance is WCGGStageBattleAudience)
        {
            return false;
        }
        if (_m_bHasClickReportedBtn)
        {
            return false;
        }
        return true;
    }

    public void showVictory(bool _show)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.victoryPic, _show);
    }

    public void grayTowerImage(int _showNum)//灰的塔图数量
    {
        if (null == wnd || null == wnd.scoreImgList)
        {
            return;
        }
        // A count above the list size changes nothing at all rather than being clamped.
        if (_showNum > wnd.scoreImgList.Count)
        {
            return;
        }
        for (int i = 0; i < _showNum; ++i)
        {
            ALUGUICommon.setGameObjEnable(wnd.scoreImgList[i]);
        }
    }

    private void _onClickAddFriendButton(GameObject _go)
    {
        if (_m_playerInfo == null)
        {
            return;
        }

        // The flag is set first, so the recheck below returns false and hides the button before
        // the request goes out.
        _m_bHasClickAddFriendBtn = true;
        ALUGUICommon.setGameObjEnable(wnd.btnAddFriend, isNeedShowAddFriendButton(_m_playerInfo, _m_eRoomType, _m_eInteractiveType));
        _refreshInteractiveDoneShow(_m_eInteractiveType);

        WCGSingleton<WCGFriendMgr>.instance.reqReqApplyForAdd(_m_playerInfo.team.Player.uid);
    }

    private void _onClickReport(GameObject _go)
    {
        // Opens a report dialog through the GUI queue; the flags and the server message wait for
        // _onConfirmReport.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueReportNode(EReportStage.BATTLE, _m_playerInfo.team.Player.playerName, _onConfirmReport));
    }

    private void _onConfirmReport(List<EReportType> _typeList, string _desc)
    {
        // The button hides and the done marker shows even when the type list is null and nothing
        // is sent.
        _m_bHasClickReportedBtn = true;
        ALUGUICommon.setGameObjEnable(wnd.btnReport, isNeedShowReport(_m_playerInfo, _m_eRoomType, _m_eInteractiveType));
        _refreshInteractiveDoneShow(_m_eInteractiveType);

        if (_typeList == null)
        {
            return;
        }

        int reportInt = 0;
        for (int i = 0; i < _typeList.Count; ++i)
        {
            // Each report type sets bit (int)type, so types 1 and 3 give 2 | 8 = 10. Repeats
            // change nothing, and an empty list sends 0.
            reportInt |= 1 << (int)_typeList[i];
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_032_ReqReportPlayer(_m_playerInfo.team.Player.uid, reportInt, _desc));
    }
}
