/*
 * Runs the in-battle pause menu window. Once its UI is built, it wires the exit, continue, resync,
 * surrender and voice-bar buttons. It then shows either exit or surrender, depending on whether
 * the stage checks battle logic legality and whether a custom game has only robots besides the
 * player. Each button handler closes the menu's addition scene and acts on the stage battle
 * singleton, the voice bar window or the player operation queue. Repeated calls to
 * refreshSurrenderCDTime move a three-state surrender flag and refresh a whole-second countdown
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndBattleMenu : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleMenu>
{
    private static WCGGGUIWndBattleMenu _g_instance = new WCGGGUIWndBattleMenu();
    /// <summary>
    /// Surrender state: 0 before any refresh, 1 once the cooldown has elapsed (surrender allowed),
    /// and 2 while the cooldown is still running.
    /// </summary>
    private byte _m_bIsSurrender;
    /// <summary>
    /// The last whole-second value written to the countdown label. It is compared with _m_icurTime
    /// so the label is only rewritten when the second changes.
    /// </summary>
    private long _m_iLastTime = 0;
    private long _m_icurTime = 0;
    /// <summary>
    /// The static initializer already creates the instance, so the null check only recreates it if
    /// the field has been cleared.
    /// </summary>
    public static WCGGGUIWndBattleMenu instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattleMenu();
            }
            return _g_instance;
        }
    }

    protected WCGGGUIWndBattleMenu()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {

    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattleMenu.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattleMenu.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        
    }
    protected override void _onDiscard()
    {
        
    }
    protected override void _onWndInitDone()
    {
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.exitBattleBtn, _onExitBattleBtnClick);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.continueBattleBtn, _onContinueBattleBtnClick);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.reSyncBattleBtn, _onReSyncBattleBtnBtnClick);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.surrenderBtn, _onSurrenderBtnClick);
        // The disabling overlay is shown unless surrender is already flagged as allowed. On a
        // first build the flag is 0, so the overlay shows.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.isDisableSurrenderBtn, _m_bIsSurrender != 1);
        bool bNeedShowSurrenderBtn = _AWCGGStageBattle.instance.IsNeedCheckBattleLogicLegality;
        // In a custom game where everyone except the player is a robot, surrender is hidden even
        // in a legality-checked battle.
        if (_AWCGGStageBattle.instance.stageRoomType == EWCGRoomType.CUSTOM_GAME
            && _AWCGGStageBattle.instance.BattleMgr.BattleInfo.IsExceptSlefAllRobot)
        {
            bNeedShowSurrenderBtn = false;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.surrenderBtn, bNeedShowSurrenderBtn);
        // The voice toggle pair appears only when the player's camp has more than one group and
        // voice is not disabled in config. Exactly one of the pair is visible, the opposite of the
        // voice bar's current state.
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.campObj.group_list.Count > 1
            && !WCGRefCoreMgr.instance.general.disableVoice)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnShowVoiceOpen, !WCGGGUIWndBattleVoiceBar.instance.isEnable);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnHideVoiceOpen, WCGGGUIWndBattleVoiceBar.instance.isEnable);
            GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnShowVoiceOpen, _onShowVoiceOpenBtnClick);
            GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnHideVoiceOpen, _onHideVoiceOpenBtnClick);
        }
        else
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnShowVoiceOpen, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnHideVoiceOpen, false);
        }
        // The flag is reused for the exit button with inverted logic, so exit and surrender are
        // never both visible.
        bNeedShowSurrenderBtn = !_AWCGGStageBattle.instance.IsNeedCheckBattleLogicLegality;
        if (_AWCGGStageBattle.instance.stageRoomType == EWCGRoomType.CUSTOM_GAME
            && _AWCGGStageBattle.instance.BattleMgr.BattleInfo.IsExceptSlefAllRobot)
        {
            bNeedShowSurrenderBtn = true;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.exitBattleBtn, bNeedShowSurrenderBtn);
    }
    
    private void _onExitBattleBtnClick(GameObject _go)
    {
        // In legality-checked battles, exit is routed through the surrender handler, which only
        // acts when surrender is allowed.
        if (!_AWCGGStageBattle.instance.IsNeedCheckBattleLogicLegality)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
            _AWCGGStageBattle.instance.QuitBattle();
        }
        else
        {
            _onSurrenderBtnClick(null);
        }
    }

    private void _onContinueBattleBtnClick(GameObject _go)
    {
        // The battle resumes only if it is paused, but the menu is always closed.
        if (_AWCGGStageBattle.instance != null
            && _AWCGGStageBattle.instance.BattleMgr != null
            && _AWCGGStageBattle.instance.BattleMgr.isPause)
        {
            _AWCGGStageBattle.instance.BattleMgr.Start();
        }
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
    }

    private void _onReSyncBattleBtnBtnClick(GameObject _go)
    {
        // Only the normal battle stage supports resync. Any other stage closes the menu and shows
        // a one-button message instead.
        if (_AWCGGStageBattle.instance is WCGGStageBattleNormal)
        {
            (_AWCGGStageBattle.instance as WCGGStageBattleNormal).reSyncBattleInfo();
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
        }
        else
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
            WCGPMesMgr.instance.showOneBtnMes("You are not in a battle Stage!", "Confirm", null);
        }
    }
    
    private void _onSurrenderBtnClick(GameObject _go)
    {
        if (_AWCGGStageBattle.instance is WCGGStageBattleNormal)
        {
            // The surrender operation is queued only when the cooldown is over (flag 1) or in the
            // custom all-robot case. Otherwise the click does nothing and the menu stays open.
            if (_m_bIsSurrender == 1 ||
                (_AWCGGStageBattle.instance.stageRoomType == EWCGRoomType.CUSTOM_GAME
                && _AWCGGStageBattle.instance.BattleMgr.BattleInfo.IsExceptSlefAllRobot))
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
                WCGPlayerOperationMgr.instance.AddOperation(new SurrenderPlayerOp());
            }
        }
        else
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
            WCGPMesMgr.instance.showOneBtnMes("You are not in a battle Stage!", "Confirm", null);
        }
    }
    
    private void _onShowVoiceOpenBtnClick(GameObject _go)
    {
        WCGGGUIWndBattleVoiceBar.instance.setEnable(true);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
    }
    
    private void _onHideVoiceOpenBtnClick(GameObject _go)
    {
        WCGGGUIWndBattleVoiceBar.instance.setEnable(false);
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.quitScene();
    }

    public void refreshSurrenderCDTime()
    {
        // Nothing is done while the window is hidden, has no UI, or the stage skips legality
        // checks, because surrender is hidden in that case.
        if (!isShow || null == wnd || !_AWCGGStageBattle.instance.IsNeedCheckBattleLogicLegality)
        {
            return;
        }

        // Remaining cooldown in milliseconds: the camp's surrender cooldown end minus the current
        // battle logic time. For example, 12500 - 4000 gives 8500.
        long SurrenderCDTime = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.getSurrenderCDTime() - _AWCGGStageBattle.instance.BattleMgr._logicTimeMS;
        // The switch to allowed happens once, and the overlay is hidden.
        if (SurrenderCDTime <= 0 && _m_bIsSurrender != 1)
        {
            _m_bIsSurrender = 1;
            GarvaFen.ALUGUICommon.setGameObjDisable(wnd.isDisableSurrenderBtn);
            return;
        }
        // Entering the cooldown from any other state sets flag 2 and shows the overlay. The
        // countdown label only starts updating on the next call.
        if(SurrenderCDTime > 0 && _m_bIsSurrender != 2)
        {
            _m_bIsSurrender = 2;
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.isDisableSurrenderBtn, _m_bIsSurrender != 1);
        }
        else
        {


            // Reached when already cooling down, or when surrender is allowed and the time is
            // still zero or below. In that second case nothing happens.
            if (SurrenderCDTime > 0)
            {
                // Integer division truncates, so 8500 ms gives 8. The label changes only when 9
                // becomes 8.
                _m_icurTime = (long)(SurrenderCDTime / 1000);
                if (_m_iLastTime != _m_icurTime)
                {
                    _m_iLastTime = _m_icurTime;
                    
                    GarvaFen.ALUGUICommon.setLabelTxt(wnd.surrenderCDTimeTxt, _m_iLastTime);
                }
            }
        }
    }
}
