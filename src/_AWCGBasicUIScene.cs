/*
 * Base for main UI scenes. It exposes static lookups of the current UI scene and its types, keeps
 * a back action, and runs a notice-then-tutorial sequence after entry. Whether the notice check
 * starts from setSceneInited or from a view's init delegate, it ends in _onNoticeCheckDone. That
 * method calls the subclass hook and, on the next frame, either sends the tutorial trigger or
 * queues the new-task notice dealer. A flag keeps the view delegate from starting a second check
 * in the same entry.
 */
using System;
using GarvaFen;

public abstract class _AWCGBasicUIScene : _AALBasicScene
{
    private Action _m_dOnBackAction;
    /// <summary>
    /// Reset by enterView and set by setSceneInited or the view delegate; a true value makes the
    /// delegate skip its notice check.
    /// </summary>
    private bool _m_bNoticeCheckStarted;

    //public abstract properties - 
    public abstract EWCGUIViewType viewType { get; }
    public abstract EWCGUISceneType sceneType { get; }
    public abstract bool needCheckTutorial { get; }

    public abstract bool canShowGetItemNotice { get; }

    //public methods - 
    public static void quitCurUIScene()
    {
        ALSceneCore.instance.quitCurScene(EALSceneDealType.UI);
    }
    public static _AWCGBasicUIScene curWCGUIScene
    {
        get
        {
            var _curScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI);
            // Null when there is no current UI scene or it is not of this type.
            if (_curScene == null || !(_curScene is _AWCGBasicUIScene))
            {
                return null;
            }
            return _curScene as _AWCGBasicUIScene;
        }
    }
    public static EWCGUISceneType curWCGUISceneType
    {
        get
        {
            var _curScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
            if (_curScene == null)
            {
                return EWCGUISceneType.NONE;
            }
            return _curScene.sceneType;
        }
    }

    public static EWCGUIViewType curWCGUIViewType
    {
        get
        {
            var _curScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
            if (_curScene == null)
            {
                // A missing scene reads as DEFAULT rather than as a separate none value.
                return EWCGUIViewType.DEFAULT;
            }
            return _curScene.viewType;
        }
    }
    public Action onBackDelegate
    {
        get
        {
            return _m_dOnBackAction;
        }
    }
    /// <summary>
    /// The view callback runs only after the scene has finished initialising. On a scene already
    /// inited the notice check then uses the busy-aware dealTryPopNotice; otherwise setSceneInited
    /// runs it.
    /// </summary>
    public virtual void enterView(EWCGUIViewType _viewType)
    {
        _m_bNoticeCheckStarted = false;
        enterScene();

        // _onEnterView runs whenever this delegate fires, even when the notice check below is
        // skipped.
        regInitDelegate(() =>
        {
            _onEnterView(_viewType);
            if (_m_bNoticeCheckStarted)
            {
                return;
            }
            _m_bNoticeCheckStarted = true;
            // Both this scene and the current game stage must allow item notices; otherwise the
            // check counts as done at once.
            if (canShowGetItemNotice)
            {
                var gameStage = ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage;
                if (gameStage != null && gameStage.canShowGetItemNotice == true)
                {
                    // _onNoticeCheckDone runs from here only if the manager gets past its busy
                    // checks and gates and its queue later drains.
                    WCGSingleton<WCGUINoticeMgr>.instance.dealTryPopNotice(_onNoticeCheckDone);
                }
                else
                {
                    _onNoticeCheckDone();
                }
            }
            else
            {
                _onNoticeCheckDone();
            }
        });
    }

    public override void setSceneInited()
    {
        // Set before base runs the init delegates, so a view entered before this init leaves the
        // notice check to the code below.
        _m_bNoticeCheckStarted = true;
        base.setSceneInited();

        if (canShowGetItemNotice)
        {
            var gameStage = ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage;
            if (gameStage != null && gameStage.canShowGetItemNotice == true)
            {
                // No busy check here, so popping proceeds even if a notice is already showing.
                WCGSingleton<WCGUINoticeMgr>.instance.directDealTryPopNotice(_onNoticeCheckDone);
            }
            else
            {
                _onNoticeCheckDone();
            }
        }
        else
        {
            _onNoticeCheckDone();
        }
    }
    protected void _onNoticeCheckDone()
    {
        _onSceneCheckDone();

        // Deferred one frame after _onSceneCheckDone. The tutorial trigger is sent only when both
        // the scene and the current stage want a tutorial check and no tutorial is running;
        // otherwise a new-task dealer is queued.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() => {

            if (needCheckTutorial
                && ALGameStageCore.instance.curGameStage is _ATWCGBasicGameStage && (ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage).needCheckTutorial
                && !WCGSingleton<WCGGame>.instance.isInTutorial)
            {
                WinMsg.SendMsg(WinMsgType.TRIGGER_TUTORIAL);
            }
            else
            {
                WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_NewTaskShow());
            }
        }));
    }


    //------------------------------------------------------------------------------------------------------------------------------
    public void executeBackAction()
    {
        // A registered action replaces the default Esc rollback in the GUI queue manager.
        if (_m_dOnBackAction != null)
        {
            _m_dOnBackAction();
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }

    public void regBackAction(Action _action)
    {
        if (_action == null)
        {
            return;
        }
        // Actions are combined, not replaced, so each registered action runs on back until
        // unRegBackAction clears them all.
        _m_dOnBackAction += _action;
    }

    public void unRegBackAction()
    {
        _m_dOnBackAction = null;
    }

    /// <summary>
    /// Called first in _onNoticeCheckDone, before the next-frame tutorial or new-task step.
    /// </summary>
    protected abstract void _onSceneCheckDone();

    protected _AWCGBasicUIScene()
        : base(EALSceneDealType.UI)
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected abstract void _onEnterView(EWCGUIViewType _viewType);
    //------------------------------------------------------------------------------------------------------------------------------
}
