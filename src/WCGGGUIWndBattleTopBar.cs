/*
 * Builds and drives the battle top bar as one shared window instance. When the prefab finishes
 * loading, `_onWndInitDone` wraps its child objects in sub-windows: FPS/ping, power/time, a self
 * panel, an enemy panel and a communication toggle. It then gives each camp to the self or enemy
 * panel and wires the buttons. Showing the bar subscribes to room ping changes and hiding it
 * unsubscribes. Battle code then pushes updates through the public methods: kills, remaining time,
 * communication cooldown, score binding and view-type visibility. The nested
 * `WCGGGUIWndTopBarPlayerWnd` renders one camp's score, kill count and chat, and its score
 * listener is attached by `combineScoreChg` and detached on reset.
 */
using System;

using UnityEngine;

using GarvaFen;

public class WCGGGUIWndBattleTopBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleTopBar> {
    /***********************************************/
    //call
    private static WCGGGUIWndBattleTopBar _g_instance = new WCGGGUIWndBattleTopBar();
    public static WCGGGUIWndBattleTopBar instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleTopBar();
            }
            return _g_instance;
        }
    }
    // Wnd varivate
    private WCGGGUIWndBattleFpsAndPing _m_wBattleFpsAndPingSubWnd = null;
    /// <summary>
    /// Stays null when the prefab lacks the child object or when the stage does not need ping, so
    /// every use must null-check it.
    /// </summary>
    public WCGGGUIWndBattleFpsAndPing BattleFpsAndPingSubWnd { get { return _m_wBattleFpsAndPingSubWnd; } }
    private WCGGGUIWndBattleSystemPowerAndTime _m_wBattleSystemPowerAndTimeSubWnd = null;
    public WCGGGUIWndBattleSystemPowerAndTime BattleSystemPowerAndTimeSubWnd { get { return _m_wBattleSystemPowerAndTimeSubWnd; } }
    //player data
    WCGGGUIWndTopBarPlayerWnd _m_wSelfCam = null;
    WCGGGUIWndTopBarPlayerWnd _m_wEnemyCam = null;
    //commnunication
    WCGGGUIWndCommonToggle _m_wCommunicationToggle = null;
    /// <summary>
    /// Mirrors the toggle's selected state and is changed only through
    /// `_setIsOpenCommunicationWnd`, which keeps the flag and the toggle visuals in step.
    /// </summary>
    bool _m_bIsOpenCommunicationWnd = false;
    /***********************************************/
    protected WCGGGUIWndBattleTopBar() :
        base(GarvaFen.EALUIWndLayer.NORMAL) {
    }
    /***********************************************/
    #region resBar mono
    //resBar mono
    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleTopBar.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleTopBar.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    #endregion
    /***********************************************/
    //show and reset
    protected override void _onShowWnd() {
        WCGFpsAndPingMgr ping = WCGFpsAndPingMgr.instance;
        // This subscription is removed in `_onHideWnd`, so shows and hides must stay paired; two
        // shows without a hide would run the handler twice per ping change.
        ping.roomPingChgDelegate += pingDotColorChg;
        if (_m_wBattleFpsAndPingSubWnd != null)
            _m_wBattleFpsAndPingSubWnd.showWnd();
        if (_m_wBattleSystemPowerAndTimeSubWnd != null)
            _m_wBattleSystemPowerAndTimeSubWnd.showWnd();
    }
    protected override void _onHideWnd() {
        WCGFpsAndPingMgr ping = WCGFpsAndPingMgr.instance;
        ping.roomPingChgDelegate -= pingDotColorChg;
    }
    protected override void _onReset() {
        if (_m_wBattleFpsAndPingSubWnd != null)
            _m_wBattleFpsAndPingSubWnd.resetWnd();
        if (_m_wBattleSystemPowerAndTimeSubWnd != null)
            _m_wBattleSystemPowerAndTimeSubWnd.resetWnd();
        if (_m_wSelfCam != null) {
            _m_wSelfCam.resetWnd();
        }
        if (_m_wEnemyCam != null) {
            _m_wEnemyCam.resetWnd();
        }
    }
    protected override void _onDiscard() {
        if (_m_wBattleFpsAndPingSubWnd != null)
            _m_wBattleFpsAndPingSubWnd.discard();
        if (_m_wBattleSystemPowerAndTimeSubWnd != null)
            _m_wBattleSystemPowerAndTimeSubWnd.discard();
        if (_m_wSelfCam != null) {
            _m_wSelfCam.discard();
        }
        if (_m_wEnemyCam != null) {
            _m_wEnemyCam.discard();
        }
        _m_wSelfCam = null;
        _m_wEnemyCam = null;
        _m_wBattleFpsAndPingSubWnd = null;
        _m_wBattleSystemPowerAndTimeSubWnd = null;
        _m_iLastShowTimeS = 0;
    }
    /// <summary>
    /// Runs once the mono is available; every sub-window and button binding below depends on `wnd`,
    /// which is why a missing mono aborts the whole setup.
    /// </summary>
    protected override void _onWndInitDone() {
        if(wnd == null) {
            return;
        }
        // The FPS/ping sub-window is created only when the stage needs ping, so in other stages
        // `fpsAndPingViewChg` does nothing.
        if(wnd._m_wBattleFpsAndPingSubWnd != null && _AWCGGStageBattle.instance.NeedShowPing ) {
            _m_wBattleFpsAndPingSubWnd = new WCGGGUIWndBattleFpsAndPing(wnd._m_wBattleFpsAndPingSubWnd);
        }
        if (wnd._m_wBattleSystemPowerAndTimeSubWnd != null ) {
            _m_wBattleSystemPowerAndTimeSubWnd = new WCGGGUIWndBattleSystemPowerAndTime(wnd._m_wBattleSystemPowerAndTimeSubWnd);
        }
        if (wnd.selfPlayerDate != null) {
            _m_wSelfCam = new WCGGGUIWndTopBarPlayerWnd(wnd.selfPlayerDate);
        }
        if(wnd.enemyPlayerDate != null) {
            _m_wEnemyCam = new WCGGGUIWndTopBarPlayerWnd(wnd.enemyPlayerDate);
        }

        //player Init and camObj Init
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.CamObjCount; i++) {
            WCGCampObj camObj = _AWCGGStageBattle.instance.BattleMgr.getCamObj(i);
            if (camObj == null || camObj.group_list == null) {
                continue;
            }
            if(_AWCGGStageBattle.instance.BattleMgr.checkSelfCam(camObj.camp_id)) {
                if(_m_wSelfCam != null) {
                    _m_wSelfCam.setTeamInfo(camObj);
                }
            } else {
                if (_m_wEnemyCam != null) {
                    _m_wEnemyCam.setTeamInfo(camObj);
                }
            }
        }

        //combine btn
        ALUGUICommon.combineBtnClick(wnd.pingDotBtn, fpsAndPingViewChg);
        if (wnd.selfPlayerDate != null) {
            ALUGUICommon.combineBtnClick(wnd.selfPlayerDate.headBtn, showMenuPanel);
        }
        ALUGUICommon.combineBtnClick(wnd.BattlePlayerInfoBtn, _onPlayerDetailBtnClick);

        if (wnd.monoCommunication != null) {
            _m_wCommunicationToggle = new WCGGGUIWndCommonToggle(wnd.monoCommunication);
            _m_bIsOpenCommunicationWnd = false;
            // Forces the toggle visuals to match the closed state, because
            // `_setIsOpenCommunicationWnd(false)` would return early here without touching the
            // toggle.
            _m_wCommunicationToggle.setSelected(false);
            _m_wCommunicationToggle.clickDelegate += _onClickCommunicationToggle;
        }

        ALUGUICommon.combineBtnClick(wnd.btnCDTip, _onClickCommunicationCDTip);

        //campKillNumSld
        ALUGUICommon.setSliderTransScale(wnd.campKillNumSld, 0.5f);
    }

    //////////////////////////////////////////////////////////////////////////
    #region communication
    void _setIsOpenCommunicationWnd(bool _isOn) {
        // Skipping unchanged values keeps `setSelected` from being re-applied. The caller still
        // shows or hides the communication window regardless.
        if (_m_bIsOpenCommunicationWnd == _isOn) {
            return;
        }

        _m_bIsOpenCommunicationWnd = _isOn;

        if(_m_wCommunicationToggle != null) {
            _m_wCommunicationToggle.setSelected(_m_bIsOpenCommunicationWnd);
        }       
    }

    public void chgQuickCommunicationUIState(bool _show) {
        if(_show) {
            if (_m_wCommunicationToggle != null) {
                _m_wCommunicationToggle.showWnd();
            }
        } else {
            // The communication window is closed and the toggle deselected before the toggle is
            // hidden, so no open window is left without its control.
            autoCloseCommunicationWindow();
            if (_m_wCommunicationToggle != null) {
                _m_wCommunicationToggle.hideWnd();
            }
        }
    }

    void _onClickCommunicationToggle(bool _isOn) {
        _setIsOpenCommunicationWnd(_isOn);

        // The window is shown or hidden on every click, even when the state did not change, so the
        // window always matches the flag.
        if (_m_bIsOpenCommunicationWnd) {
            WCGGGUIWndBattleCommunication.instance.showWnd();
        } else {
            WCGGGUIWndBattleCommunication.instance.hideWnd();
        }
    }

    public void autoCloseCommunicationWindow() {
        if (!_m_bIsOpenCommunicationWnd) {
            return;
        }

        //刷新 toggle 的选择态
        _onClickCommunicationToggle(false);
    }
    #endregion
    //////////////////////////////////////////////////////////////////////////
    #region player board
    void _onPlayerDetailBtnClick(GameObject _go) {
        WCGGGUIWndBattlePlayerDetail.instance.showWnd();
    }
    #endregion
    //////////////////////////////////////////////////////////////////////////
    #region menu
    public void chgMenuPanelShow(bool _show) {
        if (wnd == null || wnd.selfPlayerDate == null) {
            return;
        }

        ALUGUICommon.setButtonEnable(wnd.selfPlayerDate.headBtn, _show);        
    }

    public void chgPlayerDetailShow(bool _show) {
        if(wnd == null || wnd.selfPlayerDate == null) {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.BattlePlayerInfoBtn, _show);
    }

    public void onActorKill() {

        int _enemyKillNum = 0;
        int _selfKillNum = 0;
        if (_m_wSelfCam != null) {
            // Each panel recounts its own kills from the battle manager, and the returned totals
            // feed the ratio bar below.
            _selfKillNum = _m_wSelfCam.onActorKillShow();
        }
        if (_m_wEnemyCam != null) {
            _enemyKillNum = _m_wEnemyCam.onActorKillShow();
        }

        if(wnd != null) {
            // The scale is the self share of all kills. For example, 3 self and 1 enemy gives 3/4
            // = 0.75. When both are 0 it uses 0.5, which also avoids dividing 0 by 0.
            ALUGUICommon.setSliderTransScale(wnd.campKillNumSld, (_selfKillNum == 0 && _enemyKillNum == 0 ? 0.5f : ((float)_selfKillNum / (float)(_enemyKillNum + _selfKillNum))));
        }
    }

    public void refreshShowWNd() {
        if(null == wnd) { return; }  

        if(_m_wSelfCam != null) {
            _m_wSelfCam.refreshViewWithWndType();
        }
        if (_m_wEnemyCam != null) {
            _m_wEnemyCam.refreshViewWithWndType();
        }

        ALUGUICommon.setGameObjEnable(wnd.BattlePlayerInfoBtn, _AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.BATTLE_PLAYER_DETAIL));
    }

    public void showMenuPanel(GameObject _go) {
        if (_AWCGGStageBattle.instance != null && (!_AWCGGStageBattle.instance.IsNetwork) && _AWCGGStageBattle.instance.BattleMgr != null) {
            // Only offline battles pause before the menu opens; a network battle keeps running
            // underneath it.
            _AWCGGStageBattle.instance.BattleMgr.Pause();
        }

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBattleMenu>.instance.enterScene();
    }
    #endregion
    #region ping and fps

    public void RemainingTimeChg() {
        if(wnd != null && isShow) {
            // Battle time is in milliseconds and truncated to whole seconds; 125400 ms gives 125 s
            // and the label "02:05". Minutes are not wrapped, so 100 minutes or more shows three
            // digits. The label is rewritten only when the second changes.
            int passSecond = (int)(_AWCGGStageBattle.instance.BattleMgr.battleProcessTime / 1000);
            if(_m_iLastShowTimeS != passSecond) {
                _m_iLastShowTimeS = passSecond;
                ALUGUICommon.setLabelTxt(wnd.remainingTime, string.Format("{0:D2}:{1:D2}", _m_iLastShowTimeS / 60, _m_iLastShowTimeS % 60));
            }
        }
    }
    /// <summary>
    /// Starting at -1 makes the first call write the label, even at second 0.
    /// </summary>
    int _m_iLastShowTimeS = -1;
    
    private void pingDotColorChg(EWCGPingState _ping_type, long _curPing, long _avgPing) {
        if (wnd == null || _AWCGGStageBattle.instance == null || !_AWCGGStageBattle.instance.NeedShowPing) {
            return;
        }

        // A low state uses the low colour and a high state the high colour; any other state falls
        // back to the middle colour. Nothing changes when the stage does not show ping.
        if(_ping_type == EWCGPingState.Low) {
            ALUGUICommon.setUIObjColor(wnd.chgColorList, wnd.lowPing);
        }else if(_ping_type == EWCGPingState.Hight) {
            ALUGUICommon.setUIObjColor(wnd.chgColorList, wnd.hightPing);
        }else {
            ALUGUICommon.setUIObjColor(wnd.chgColorList, wnd.midPing);
        }
    }

    public void fpsAndPingViewChg(GameObject _go) {
        if (_m_wBattleFpsAndPingSubWnd == null) {
            return;
        }

        // Acts as a toggle: a click hides the details if they are visible and shows them
        // otherwise.
        if (_m_wBattleFpsAndPingSubWnd.isShow) {
            _m_wBattleFpsAndPingSubWnd.hideWnd();
        }
        else {
            _m_wBattleFpsAndPingSubWnd.showWnd();
        }
    }
    public void _onClickCommunicationCDTip(GameObject _go) {
        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*battle_communication_cd"));
    }
    #endregion

    //update time and power
    public void updateSystemPowerAndTime() {
        if (_m_wBattleSystemPowerAndTimeSubWnd == null) {
            return;
        }

        // The first call after the sub-window is hidden only shows it. Values are refreshed by the
        // following calls.
        if (!_m_wBattleSystemPowerAndTimeSubWnd.isShow) {
            _m_wBattleSystemPowerAndTimeSubWnd.showWnd();
        } else {
            _m_wBattleSystemPowerAndTimeSubWnd.UpdateSystemTimeAndPower();
        }
    }

    //player topbar data
    public void combineScoreChg() {

        if (_m_wSelfCam != null) {
            _m_wSelfCam.combineScoreChg();
        }
        if (_m_wEnemyCam != null) {
            _m_wEnemyCam.combineScoreChg();
        }
    }
    
    //communite CD chg
    public void refreshProgress() {
        if (wnd == null) {
            return;
        }
        // The bar shrinks as the cooldown proceeds; progress 0.25 draws a scale of 0.75. The
        // cooldown tip button is active only while sending is not allowed.
        ALUGUICommon.setSliderScale(wnd.cd_progress, 1.0f -WCGSingleton<WCGBattleCommunicationMgr>.instance.communicationCDProgress);
        ALUGUICommon.setGameObjEnable(wnd.btnCDTip, !WCGSingleton<WCGBattleCommunicationMgr>.instance.isCanSendCommunication());
    }

}
/// <summary>
/// Shows one camp's score, kill count and chat line. `setTeamInfo` must run before
/// `combineScoreChg` for the score listener to attach.
/// </summary>
class WCGGGUIWndTopBarPlayerWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTopBarCampObjDate> {
    public WCGGGUIWndTopBarPlayerWnd(WCGGGUIMonoTopBarCampObjDate _wnd) :
        base(_wnd) {
    }

    WCGCampObj _m_cCampObj = null;
    WCGBattleCampInfo _m_dBattleCampInfo = null;

    /// <summary>
    /// Scratch field reused by `refreshViewWithWndType` for the entry being processed.
    /// </summary>
    WCGBattleWndViewTypeGOInfo _m_dTempViewTypeGoInfo = null;

    protected override void _onDiscard() { }
    protected override void _onHideWnd() { }

    protected override void _onReset() {
        // Detaches the score listener so that a later `combineScoreChg` can attach it again,
        // without two handlers on the same resource manager.
        if (_m_bIsCombine && _m_dBattleCampInfo != null) {
            WCGCampResourceMgr _resMgr = _m_dBattleCampInfo.ResourceMgr;
            _resMgr.onResourceCountChg -= onScoreChg;
            _m_bIsCombine = false;
        }
    }

    protected override void _onShowWnd() { }

    bool _m_bIsCombine = false;

    public void combineScoreChg() {

        // The flag is set even when no camp info exists yet, so later calls do nothing until
        // `_onReset` clears it.
        if(_m_bIsCombine) { return; }
        _m_bIsCombine = true;

        if(_m_dBattleCampInfo != null) {
            WCGCampResourceMgr _resMgr = _m_dBattleCampInfo.ResourceMgr;
            _resMgr.onResourceCountChg += onScoreChg;
        }

        _setScoreNum();
    }

    protected override void _onWndInitDone() {
        if (wnd == null) {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.ScoreText, 0);
        ALUGUICommon.setLabelTxt(wnd.campKillNum, 0);
    }

    /// <summary>
    /// Linear scan of the camp's group ids. It is false before any camp has been assigned.
    /// </summary>
    bool _checkCam(int _id) {
        if (_m_cCampObj == null) {
            return false;
        }

        for (int i = 0; i < _m_cCampObj.group_list.Count; i++) {
            if (_m_cCampObj.group_list[i] == _id) {
                return true;
            }
        }
        return false;
    }

    public void setTeamInfo(WCGCampObj _CampObj) {
        _m_cCampObj = _CampObj;
        // Resolves the runtime camp info by id; its resource manager supplies score values and
        // change events.
        _m_dBattleCampInfo = _AWCGGStageBattle.instance.BattleMgr.getCampById(_m_cCampObj.camp_id);
    }
    public void onScoreChg(EWCGCampResouceType _resType, long _curValue, long _chgValue) {
        if (wnd == null || _resType != EWCGCampResouceType.SCORE) {
            return;
        }
        scoreChgAnim();
        // The trigger starts first, and the label is updated by a task delayed by
        // `AnimDisableTime`, so the new score appears after the animation.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_setScoreNum),wnd.AnimDisableTime);
    }
    void _setScoreNum() {
        if (wnd == null) {
            return;
        }
        if (_m_dBattleCampInfo != null && _m_dBattleCampInfo.ResourceMgr != null) {
            ALUGUICommon.setLabelTxt(wnd.ScoreText, _m_dBattleCampInfo.ResourceMgr.GetValue(EWCGCampResouceType.SCORE));
        }
    }

    void scoreChgAnim() {
        if (wnd == null || wnd.scoreAnim == null) {
            return;
        }

        wnd.scoreAnim.SetTrigger("change");
    }

    public void playerChatChg(string _str) {
        if (wnd == null) {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.chatText, _str);
        if (wnd.chatAnim != null) {
            wnd.chatAnim.SetTrigger("Slide");
        }
    }

    public void refreshViewWithWndType() {
        if(wnd == null || wnd.viewTypeGoInfoList == null) { return; }
        for(int i = 0; i < wnd.viewTypeGoInfoList.Count; i++) {
            _m_dTempViewTypeGoInfo = wnd.viewTypeGoInfoList[i];
            // Entries with no type are skipped. For the others, every object in the list is
            // enabled or disabled together, depending on whether the battle manager allows that
            // window type.
            if(_m_dTempViewTypeGoInfo == null || _m_dTempViewTypeGoInfo.type == EWCGWndType.NONE) {
                continue;
            }

            bool _judgeType = false;
            if(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(_m_dTempViewTypeGoInfo.type)) {
                _judgeType = true;
            }

            if (_m_dTempViewTypeGoInfo.GoList != null) {
                for (int j = 0; j < _m_dTempViewTypeGoInfo.GoList.Count; j++) {
                    ALUGUICommon.setGameObjEnable(_m_dTempViewTypeGoInfo.GoList[j], _judgeType);
                }
            }
        }        
    }

    public int onActorKillShow() {
        int _killNum = 0;
        
        //重算所有的kill数
        for (int i = 0; i < _AWCGGStageBattle.instance.BattleMgr.Count; i++) {
            // Kills are summed over every battle manager entry whose group id belongs to this
            // camp's group list.
            if (_AWCGGStageBattle.instance.BattleMgr[i] != null && _checkCam(_AWCGGStageBattle.instance.BattleMgr[i].GroupObj.id)) {
                _killNum += Convert.ToInt32(_AWCGGStageBattle.instance.BattleMgr[i].DataAnalysisMgr.TotalKillNum);
            }
        }
        if (wnd != null) {
            // The kill animation replays on every call, even if the count has not changed.
            wnd.actorKillAnim.Play("actor_kill");
            
            ALUGUICommon.setLabelTxt(wnd.campKillNum, _killNum);
        }

        return _killNum;
    }
}
