using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// A tutorial window (its prefab is named by the tutorial's data): the steps of its mono's stepList
/// run in turn. A step shows its view, deals its effects, opens the movement mask over the UI part
/// it points at and shows its drag; it ends on its trigger (WinMsgType.CONTROL_TUROTIAL_SETP), on
/// a tap of its next button, or when the next-step message names it. After the last step the
/// window deals the end effects and AI value changes of the mono (the skip ones when skipped),
/// gives the player his input back when resetOpState says so, and hides.
/// </summary>
public abstract class _ATWCGGGUIWndTutoriallBase<T> : _AWCGGGUIBasicWnd<T> where T : WCGGGUIMonoTutorialWnd
{
    private string _m_sAssetPath;
    private string _m_sObjName;

    protected int _m_iCurStepIndex;
    protected WCGGGUIMonoTutorialWndStepObj _m_oCurStepObj;

    private EWCGTutorialTriggerType _m_eWaitTrigger;
    private bool _m_bIsSkipped;

    // The drag of the current step: the screen position of its drag object while it runs.
    private Vector2 _m_vDragPos;
    private bool _m_bIsDragging;
    private WCGMonoTaskFrameCall _m_ftDragTask;

    protected _ATWCGGGUIWndTutoriallBase(string _assetPath, string _assetName)
        : base(EALUIWndLayer.TOP)
    {
        _m_sAssetPath = _assetPath;
        _m_sObjName = _assetName;
        _m_iCurStepIndex = -1;
        _m_oCurStepObj = null;
        _m_eWaitTrigger = EWCGTutorialTriggerType.NONE;
    }

    /// <summary>
    /// The screen position of the current step's drag object; the drag effects move the battle
    /// items there.
    /// </summary>
    public Vector2 DragPos { get { return _m_vDragPos; } }

    protected override string _monoAssetPath { get { return _m_sAssetPath; } }
    protected override string _monoObjName { get { return _m_sObjName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    //进入新步骤之前: false keeps the window on its current step
    protected abstract bool beforeEnterNewStep();
    //进入新步骤之后
    protected abstract void afterEnterNewStep();

    //------------------------------------------------------------------------------------------------------------------------
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.CONTROL_TUROTIAL_SETP, _onControlTutorialStep);
        WinMsg.RegisterMsg(WinMsgType.TUTORIAL_DEAL_NEXT_STEP_BUTTON, _onDealNextStepButton);

        // A tutorial starts with its first step the first time it shows.
        if (null == _m_oCurStepObj)
        {
            _stepCrossFade();
        }
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.CONTROL_TUROTIAL_SETP, _onControlTutorialStep);
        WinMsg.UnregisterMsg(WinMsgType.TUTORIAL_DEAL_NEXT_STEP_BUTTON, _onDealNextStepButton);
        _stopDrag();
    }

    protected override void _onReset()
    {
        _resetData();
    }

    protected override void _onDiscard()
    {
        WinMsg.UnregisterMsg(WinMsgType.CONTROL_TUROTIAL_SETP, _onControlTutorialStep);
        WinMsg.UnregisterMsg(WinMsgType.TUTORIAL_DEAL_NEXT_STEP_BUTTON, _onDealNextStepButton);
        _stopDrag();
        _discardMovementMask();
        _m_oCurStepObj = null;
        // The out-of-combat tutorial marks the player as in a tutorial while its window lives.
        WCGSingleton<WCGGame>.instance.closeIsInTutorial();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.stepList)
        {
            for (int i = 0; i < wnd.stepList.Count; ++i)
            {
                if (null == wnd.stepList[i])
                {
                    continue;
                }
                ALUGUICommon.setGameObjEnable(wnd.stepList[i].stepGo, false);
                int stepIndex = i;
                ALUGUICommon.combineBtnClick(wnd.stepList[i].nextBtn, (GameObject _go) => { _onClickNextBtn(stepIndex); });
            }
        }

        ALUGUICommon.combineBtnClick(wnd.skipBtn, _onClickSkipBtn);
    }

    //------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Back to before the first step: the next showing starts the tutorial again.
    /// </summary>
    protected void _resetData()
    {
        _stopDrag();
        _clearTutorialTrigger();
        if (null != _m_oCurStepObj)
        {
            ALUGUICommon.setGameObjEnable(_m_oCurStepObj.stepGo, false);
        }
        _m_oCurStepObj = null;
        _m_iCurStepIndex = -1;
        _m_bIsSkipped = false;
    }

    /// <summary>
    /// Leaves the current step for the next one, or ends the tutorial after the last.
    /// </summary>
    protected virtual void _stepCrossFade()
    {
        if (null == wnd)
        {
            return;
        }

        _discardMovementMask();
        _clearTutorialTrigger();
        if (null != _m_oCurStepObj)
        {
            _ExitCurStep();
            if (_checkEndofTutorial())
            {
                _endTutorial();
                return;
            }
        }

        _enterNewStep(true);
        if (null != _m_oCurStepObj)
        {
            _dealStepStr(_m_oCurStepObj.stepDealFunc);
        }
    }

    /// <summary>
    /// Enters the next step (_next) or the current one again.
    /// </summary>
    protected void _enterNewStep(bool _next)
    {
        if (null == wnd || null == wnd.stepList || !beforeEnterNewStep())
        {
            return;
        }

        int stepIndex = _next ? _m_iCurStepIndex + 1 : _m_iCurStepIndex;
        if (stepIndex < 0 || stepIndex >= wnd.stepList.Count)
        {
            return;
        }

        _m_iCurStepIndex = stepIndex;
        _m_oCurStepObj = wnd.stepList[stepIndex];
        if (null == _m_oCurStepObj)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(_m_oCurStepObj.stepGo, true);
        _m_eWaitTrigger = _m_oCurStepObj.triggerType;

        if (!string.IsNullOrEmpty(_m_oCurStepObj.noticeRectStr))
        {
            _AWCGTutorialNoticeRectDealer rectDealer = _AWCGTutorialNoticeRectDealer.readRectDealer(_m_oCurStepObj.noticeRectStr);
            Rect noticeRect;
            if (null != rectDealer && rectDealer.getRect(out noticeRect))
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.showMask(noticeRect);
            }
        }

        _startDrag(_m_oCurStepObj.dragObj);

        afterEnterNewStep();
    }

    /// <summary>
    /// Leaves the current step; a drag it did not finish counts as failed.
    /// </summary>
    protected void _ExitCurStep()
    {
        if (null == _m_oCurStepObj)
        {
            return;
        }

        if (_m_bIsDragging)
        {
            _stopDrag();
            _dealStepStr(_m_oCurStepObj.dragObj.dragFailureFunc);
        }

        ALUGUICommon.setGameObjEnable(_m_oCurStepObj.stepGo, false);
        _m_oCurStepObj = null;
    }

    protected bool _checkEndofTutorial()
    {
        return null == wnd || null == wnd.stepList || _m_iCurStepIndex + 1 >= wnd.stepList.Count;
    }

    protected void _clearTutorialTrigger()
    {
        _m_eWaitTrigger = EWCGTutorialTriggerType.NONE;
    }

    protected void _discardMovementMask()
    {
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.quitScene();
        }
    }

    /// <summary>
    /// Deals the tutorial effects the text lists.
    /// </summary>
    protected void _dealStepStr(string _effectStr)
    {
        if (string.IsNullOrEmpty(_effectStr))
        {
            return;
        }
        WCGTutorialEffectDealMgr.instance.dealTutorialEffect(WCGTutorialEffectSerializeInfo.readEffectList(_effectStr), null, 0);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private void _endTutorial()
    {
        if (!_m_bIsSkipped)
        {
            _dealAiValueChg(wnd.chgAiList);
            _dealStepStr(wnd.turotialEndFunc);
        }
        if (wnd.resetOpState)
        {
            WCGSingleton<WCGNewInputListener>.instance.unlockInput();
        }
        hideWnd();
    }

    /// <summary>
    /// AI values belong to the actors of the player's battle team, so they change only in a battle.
    /// </summary>
    private void _dealAiValueChg(List<WCGGGUIMonoTutorialChgAIValue> _chgList)
    {
        if (null == _chgList || !(ALGameStageCore.instance.curGameStage is _AWCGGStageBattle) || null == _AWCGGStageBattle.instance.BattleMgr)
        {
            return;
        }

        WCGBattleTeamAIValueMgr valueMgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.teamAiValueMgr;
        for (int i = 0; i < _chgList.Count; ++i)
        {
            if (null == _chgList[i])
            {
                continue;
            }
            valueMgr.setAIValue(_chgList[i].actorId, _chgList[i].aiId, _chgList[i].aiValue);
        }
    }

    private void _onClickSkipBtn(GameObject _go)
    {
        if (null == wnd || null == _m_oCurStepObj)
        {
            return;
        }

        _dealAiValueChg(wnd.skipChgAiList);
        _dealStepStr(wnd.skipTurotialEndFunc);
        _m_bIsSkipped = true;
        // From the last step the next cross fade ends the tutorial.
        _m_iCurStepIndex = null == wnd.stepList ? 0 : wnd.stepList.Count - 1;
        _stepCrossFade();
    }

    private void _onClickNextBtn(int _stepIndex)
    {
        if (null == _m_oCurStepObj || _stepIndex != _m_iCurStepIndex)
        {
            return;
        }
        _stepCrossFade();
    }

    private void _onControlTutorialStep(params object[] _objs)
    {
        if (null == _m_oCurStepObj || null == _objs || _objs.Length == 0 || !(_objs[0] is EWCGTutorialTriggerType))
        {
            return;
        }

        EWCGTutorialTriggerType trigger = (EWCGTutorialTriggerType)_objs[0];
        if (_m_eWaitTrigger != EWCGTutorialTriggerType.NONE && trigger == _m_eWaitTrigger)
        {
            _stepCrossFade();
        }
    }

    /// <summary>
    /// The message names the step whose next button is to be taken.
    /// </summary>
    private void _onDealNextStepButton(params object[] _objs)
    {
        if (null == _objs || _objs.Length == 0 || !(_objs[0] is int))
        {
            return;
        }
        _onClickNextBtn((int)_objs[0]);
    }

    //------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// The drag object moves on its own (its prefab's animation); the effects of the drag begin,
    /// follow it each frame, and end once it is over the drag's end rect.
    /// </summary>
    private void _startDrag(WCGGGUIMonoTutorialDragObj _dragObj)
    {
        _stopDrag();
        if (null == _dragObj || null == _dragObj.dragGo)
        {
            return;
        }

        _m_bIsDragging = true;
        _m_vDragPos = _getScreenPos(_dragObj.dragGo);
        _dealStepStr(_dragObj.dragBeginFunc);
        _m_ftDragTask = WCGMonoTaskFrameCall.makeFrameTask(() => _updateDrag(_dragObj));
    }

    private void _updateDrag(WCGGGUIMonoTutorialDragObj _dragObj)
    {
        if (!_m_bIsDragging)
        {
            return;
        }

        _m_vDragPos = _getScreenPos(_dragObj.dragGo);
        _dealStepStr(_dragObj.dragFunc);

        if (null != _dragObj.dragEndRect && RectTransformUtility.RectangleContainsScreenPoint(_dragObj.dragEndRect, _m_vDragPos, _uiCamera))
        {
            _stopDrag();
            _dealStepStr(_dragObj.dragEndFunc);
        }
    }

    private void _stopDrag()
    {
        _m_bIsDragging = false;
        if (null != _m_ftDragTask)
        {
            _m_ftDragTask.discard();
        }
        _m_ftDragTask = null;
    }

    private Camera _uiCamera
    {
        get { return (null == _AALMonoMain.instance || null == _AALMonoMain.instance.fullCanvas) ? null : _AALMonoMain.instance.fullCanvas.worldCamera; }
    }

    private Vector2 _getScreenPos(GameObject _go)
    {
        return RectTransformUtility.WorldToScreenPoint(_uiCamera, _go.transform.position);
    }
}
