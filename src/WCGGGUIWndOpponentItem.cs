/*
 * Draws one player row in the match grids: name, level, icon, grade, ready and self markers, and a
 * loading progress bar. setOpponentItem stores the player and picks how that bar is driven: a
 * per-frame task reading the battle's load progress for the own player, a random fake-progress
 * task for AI, a fixed full value for others on reconnection, or nothing. Both tasks requeue
 * themselves through ALMonoTaskMgr and write to the shared progress window, whose setValue snaps
 * values at or above a threshold to full.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndOpponentItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoOpponentItem>
{
    public WCGTeamMemberInfo player
    {
        get
        {
            return _m_pPlayer;
        }
    }

    private WCGTeamMemberInfo _m_pPlayer;
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeWnd;
    private WCGGGUIWndOpponentItemLoadingProgress _m_wLoadingProgress;

    public WCGGGUIWndOpponentItem(WCGGGUIMonoOpponentItem _wnd)
        : base(_wnd)
    {
    }

    public override void showWnd()
    {
    }

    public override void hideWnd()
    {
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }

        if (_m_wGradeWnd != null)
        {
            _m_wGradeWnd.resetWnd();
        }

        if(_m_wLoadingProgress != null)
        {
            _m_wLoadingProgress.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        _m_pPlayer = null;
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
            _m_wPlayerIcon = null;
        }

        if (_m_wGradeWnd != null)
        {
            _m_wGradeWnd.discard();
        }
        _m_wGradeWnd = null;

        if(_m_wLoadingProgress != null)
        {
            _m_wLoadingProgress.discard();
            _m_wLoadingProgress = null;
        }


    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (wnd.playerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }

        if (wnd.monoGrade != null)
        {
            _m_wGradeWnd = new WCGGGUIWndGradeIcon(wnd.monoGrade);
        }

        if(wnd.loadingProgress != null)
        {
            _m_wLoadingProgress = new WCGGGUIWndOpponentItemLoadingProgress(wnd.loadingProgress);
        }

        // Markers are toggled by scale, with 0 hidden and 1 shown, and they start hidden until a
        // player is bound.
        ALUGUICommon.setUIObjScale(wnd.readyToggle, 0);
        ALUGUICommon.setUIObjScale(wnd.selfToggle, 0);
    }

    public void setOpponentItem(WCGTeamMemberInfo _playInfo, bool _showLoadingProgress = false, bool _isReconnection = false)
    {
        if(_playInfo == null)
        {
            return;
        }

        bool isSelf = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_playInfo.UID);

        _m_pPlayer = _playInfo;
        ALUGUICommon.setLabelTxt(wnd.txtPlayerName, _playInfo.Name);
        ALUGUICommon.setLabelTxt(wnd.txtPlayerLv,  WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _playInfo.Level));
        ALUGUICommon.setUIObjScale(wnd.readyToggle, _playInfo.IsReady ? 1 : 0);
        ALUGUICommon.setUIObjScale(wnd.selfToggle, isSelf ? 1 : 0);

        if (_m_wPlayerIcon != null && _playInfo.PlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(_playInfo.PlayerIcon, _playInfo.iconBgk);
        }

        // The grade is shown only when grade info exists; otherwise it is hidden.
        if (_m_wGradeWnd != null)
        {
           if(_playInfo.gradeInfo != null)
            {
                _m_wGradeWnd.showWnd();
                _m_wGradeWnd.setGrades(_playInfo.gradeInfo.grade_id, _playInfo.gradeInfo.star_honer, _playInfo.gradeInfo.legend_score);
            }
           else
            {
                _m_wGradeWnd.hideWnd();
            }
        }

        _setOpponentLoadingProgress(_showLoadingProgress, isSelf, _playInfo.IsAI, _isReconnection);
    }

    /// <summary>
    /// When not shown, the bar is hidden. On reconnection the own player reads progress without
    /// reporting it, and others are set to full. On a fresh load the own player reads and reports
    /// progress, AI gets simulated progress, and other players get no task, so their bar moves only
    /// through setLoadingProgress.
    /// </summary>
    private void _setOpponentLoadingProgress(bool _isShow, bool _isSelf, bool _isAI, bool _isReconnection)
    {
        if(_isShow == false)
        {
            if(_m_wLoadingProgress != null)
            {
                _m_wLoadingProgress.hideWnd();
            }
            return;
        }

        if(_isReconnection)
        {
            if(_isSelf)
            {
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendLoadingProgress(_m_wLoadingProgress, false));
            }else
            {
                setLoadingProgress(1);
            }

        }else
        {
            if(_isSelf)
            {
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendLoadingProgress(_m_wLoadingProgress, true));
            }else if(_isAI)
            {
                ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskAILoadingProgress(_m_wLoadingProgress));
            }

           
        }
    }

    /// <summary>
    /// Uses a 0.98 snap threshold, so 0.985 is shown as 100%.
    /// </summary>
    public void setLoadingProgress(float _progress)
    {
        if(_m_wLoadingProgress != null)
        {
            _m_wLoadingProgress.setValue(_progress, 0.98f);
        }
    }

    public void hideReadyTagForce()
    {
        ALUGUICommon.setUIObjScale(wnd.readyToggle, 0);
    }
}


/// <summary>
/// Simulated loading progress for AI players.
/// </summary>
public class WCGMonoTaskAILoadingProgress : _IALBaseMonoTask
{
    private WCGGGUIWndOpponentItemLoadingProgress _m_wWnd;
    private float _value;
    private float addValue;
    public WCGMonoTaskAILoadingProgress(WCGGGUIWndOpponentItemLoadingProgress _wnd)
    {
        _m_wWnd = _wnd;
        _value = 0;

    }

    /// <summary>
    /// Each run adds a random step between 0 and 0.1 and requeues itself with 0.1f until the total
    /// reaches 1. The total can pass 1 before setValue clamps it; for example, 0.95 plus 0.08 gives
    /// 1.03, which is shown as 100%, and the next run stops.
    /// </summary>
    public void deal()
    {
        if (_m_wWnd == null || _value >= 1)
        {
            return;
        }

        addValue = UnityEngine.Random.Range(0f, 0.1f);
        _value += addValue;

        _m_wWnd.setValue(_value);

        ALMonoTaskMgr.instance.addMonoTask(this, 0.1f);
    }

}


public class WCGMonoTaskSendLoadingProgress : _IALBaseMonoTask
{
    private WCGGGUIWndOpponentItemLoadingProgress _m_wLoadingProgress;
    /// <summary>
    /// When true, each update is also sent to the server as a loading progress notice;
    /// setOpponentItem passes false on the reconnection path.
    /// </summary>
    private bool _m_bNeedUploadProgress;
    private float _m_fCurValue;
    private float _m_fPreValue;

    public WCGMonoTaskSendLoadingProgress(WCGGGUIWndOpponentItemLoadingProgress _wnd, bool _needUploadProgress)
    {
        _m_wLoadingProgress = _wnd;
        _m_bNeedUploadProgress = _needUploadProgress;
        _m_fPreValue = 0;
    }
    /// <summary>
    /// Runs every frame while the progress window and its view exist. The bar and the optional
    /// server notice update only when battle load progress has risen by at least 0.01 since the
    /// last update: 0.30 to 0.32 updates, and 0.30 to 0.305 does not. Without a battle stage it
    /// just waits a frame.
    /// </summary>
    public void deal()
    {
        if (_m_wLoadingProgress == null || _m_wLoadingProgress.wnd == null)
        {
            return;
        }

        if(_AWCGGStageBattle.instance != null)
        {
            _m_fCurValue = _AWCGGStageBattle.instance.totalLoadProcess;
            if (_m_fCurValue - _m_fPreValue >= 0.01f)
            {
                _m_wLoadingProgress.setValue(_m_fCurValue, 0.98f);
                if (_m_bNeedUploadProgress)
                {
                    WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_051_NoticeLoadingProgress(_m_fCurValue));
                }

                _m_fPreValue = _m_fCurValue;
            }

        }

        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }


}


public class WCGGGUIWndOpponentItemLoadingProgress : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoOpponentItemLoadingProgress>
{
    public WCGGGUIWndOpponentItemLoadingProgress(WCGGGUIMonoOpponentItemLoadingProgress _wnd)
        : base(_wnd)
    {
    }

    public override void showWnd() { }

    public override void hideWnd() { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset() { }
    protected override void _onDiscard() { }

    /// <summary>
    /// Starts at 0% with an empty bar.
    /// </summary>
    protected override void _onWndInitDone()
    {
        ALUGUICommon.setLabelTxt(wnd.progressTxt, "0%");
        ALUGUICommon.setSliderTransScale(wnd.progressSlide, 0);
    }

    /// <summary>
    /// Values at or above _similarValue count as complete and are then clamped to 0..1. The label
    /// rounds to a whole percent, so 0.456 shows 46%, and the slider is scaled by the same value.
    /// </summary>
    public void setValue(float _progress, float _similarValue = 1)
    {
        if (_progress >= _similarValue)
        {
            _progress = 1;
        }

        _progress = UnityEngine.Mathf.Clamp01(_progress);
        ALUGUICommon.setLabelTxt(wnd.progressTxt, (_progress*100).ToString("0") + "%");
        ALUGUICommon.setSliderTransScale(wnd.progressSlide, _progress);
    }
}
