/*
 * Queues notice dealers in two lists, priority and ordinary, and shows at most one at a time from
 * each. A dealer is shown only when the current game stage and UI scene are inited and both allow
 * item notices. Flags record whether a priority or ordinary dealer is showing and whether the
 * showing ordinary dealer permits priority dealers alongside it. Each dealer's setDealerDone calls
 * popNextPriorityNotice or popNextNoPriorityNotice to pick a successor. Once neither list is busy,
 * the stored done-delegate runs once and is cleared.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGUINoticeMgr
{
    /// <summary>
    /// Dealers wait in insertion order; one whose canCurShow is false stays in place while later
    /// ones can pass it.
    /// </summary>
    private List<_AWCGUINoticeDealer> _m_lPriorityDealerList;
    private bool _m_bIsPriorityDealing;
    private List<_AWCGUINoticeDealer> _m_lDealerList;
    private bool _m_bIsDealing;
    /// <summary>
    /// Copied from the showing ordinary dealer's canPlayPriority, and reset to true when no
    /// ordinary dealer is found.
    /// </summary>
    private bool _m_bCanPriorityDealing;
    /// <summary>
    /// Holds one delegate; setDoneDelegate replaces any earlier one, and _checkDone clears it
    /// before invoking it.
    /// </summary>
    private Action _m_dDoneAllNoticeDelegate;

    public WCGUINoticeMgr()
    {
        _m_lPriorityDealerList = new List<_AWCGUINoticeDealer>();
        _m_lDealerList = new List<_AWCGUINoticeDealer>();
        _m_dDoneAllNoticeDelegate = null;
        _m_bIsPriorityDealing = false;
        _m_bIsDealing = false;
    }

    public void addDealer(_AWCGUINoticeDealer _dealer)
    {
        addDealer(_dealer, null);
    }
    public void addDealer(_AWCGUINoticeDealer _dealer, Action _doneDelegate)
    {
        if (_dealer == null)
        {
            return;
        }

        // Routed by isPriorityDealer; the delegate is stored only if the chosen try path gets past
        // its busy checks and scene gates, and these paths run immediately.
        if (_dealer.isPriorityDealer)
        {
            _m_lPriorityDealerList.Add(_dealer);
            dealTryPopPriorityNoticeNextFrame(_doneDelegate);
        }
        else
        {
            _m_lDealerList.Add(_dealer);
            dealTryPopNoticeNextFrame(_doneDelegate);
        }
    }
    public void setDoneDelegate(Action _delegate)
    {
        _m_dDoneAllNoticeDelegate = _delegate;
    }

    //------------------------------------------------------------------------------
    public void dealTryPopPriorityNoticeNextFrame(Action _doneDelegate)
    {
        // Does nothing while a priority dealer shows, or while an ordinary dealer shows that does
        // not allow priority; the new dealer then waits for a later pop.
        if (_m_bIsPriorityDealing)
        {
            return;
        }
        if (_m_bIsDealing && !_m_bCanPriorityDealing)
        {
            _m_bIsPriorityDealing = false;
            return;
        }
        _tryPopPriorityNotice(_doneDelegate);
    }
    public void dealTryPopNoticeNextFrame(Action _doneDelegate)
    {
        // Ordinary dealers start only when neither list is busy.
        if (_m_bIsDealing || _m_bIsPriorityDealing)
        {
            return;
        }
        _tryPopNotice(_doneDelegate);
    }
    public void dealTryPopNotice(Action _doneDelegate)
    {
        if (_m_bIsDealing || _m_bIsPriorityDealing)
        {
            return;
        }

        _checkAndPopFirstNotice(_doneDelegate);
    }
    public void directDealTryPopNotice(Action _doneDelegate)
    {
        // Skips the busy check that dealTryPopNotice applies; setSceneInited uses this entry
        // point.
        _checkAndPopFirstNotice(_doneDelegate);
    }
    protected void _checkAndPopFirstNotice(Action _doneDelegate)
    {
        // Four gates, each returning without storing the delegate: the game stage is of the WCG
        // type, the stage is inited and allows notices, the UI scene is of the WCG type, and the
        // scene is inited and allows notices.
        var _curScene = ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage;
        if (_curScene == null)
        {
            return;
        }

        if (!ALGameStageCore.instance.curGameStage.isInited || !_curScene.canShowGetItemNotice)
        {
            return;
        }

        var _curUIScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
        if (_curUIScene == null)
        {
            return;
        }

        if (!ALSceneCore.instance.getCurScene(EALSceneDealType.UI).isInited || !_curUIScene.canShowGetItemNotice)
        {
            return;
        }

        setDoneDelegate(_doneDelegate);
        // Unlike _tryPopNotice, this tries the priority list first and falls back to the ordinary
        // one.
        popNextNotice();

    }

    //------------------------------------------------------------------------------
    protected void _tryPopPriorityNotice(Action _doneDelegate)
    {
        var _curScene = ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage;
        if (_curScene == null)
        {
            return;
        }

        if (!ALGameStageCore.instance.curGameStage.isInited || !_curScene.canShowGetItemNotice)
        {
            return;
        }

        var _curUIScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
        if (_curUIScene == null)
        {
            return;
        }

        if (!ALSceneCore.instance.getCurScene(EALSceneDealType.UI).isInited || !_curUIScene.canShowGetItemNotice)
        {
            return;
        }

        setDoneDelegate(_doneDelegate);
        _popNextPriorityNotice();
        // If nothing ends up showing, the delegate just stored runs at once.
        _checkDone();
    }
    protected void _tryPopNotice(Action _doneDelegate)
    {
        var _curScene = ALGameStageCore.instance.curGameStage as _ATWCGBasicGameStage;
        if (_curScene == null)
        {
            return;
        }

        if (!ALGameStageCore.instance.curGameStage.isInited || !_curScene.canShowGetItemNotice)
        {
            return;
        }

        var _curUIScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
        if (_curUIScene == null)
        {
            return;
        }

        if (!ALSceneCore.instance.getCurScene(EALSceneDealType.UI).isInited || !_curUIScene.canShowGetItemNotice)
        {
            return;
        }

        setDoneDelegate(_doneDelegate);
        _popNextNotice();
        _checkDone();
    }
    public void popNextNotice()
    {
        // When a priority dealer starts, the call ends without _checkDone; that dealer's
        // setDealerDone continues the chain.
        if (_popNextPriorityNotice())
        {
            return;
        }
        _popNextNotice();
        _checkDone();
    }
    public void popNextPriorityNotice()
    {
        if (_popNextPriorityNotice())
        {
            return;
        }
        // Reached when a priority dealer finishes: a still-showing ordinary dealer is left alone
        // rather than replaced.
        if (!_m_bIsDealing)
        {
            _popNextNotice();
        }
        _checkDone();
    }
    public void popNextNoPriorityNotice()
    {
        // Reached when an ordinary dealer finishes, so priority dealers are allowed again. If a
        // priority dealer starts, the ordinary busy flag is cleared; otherwise the next ordinary
        // dealer is popped.
        _m_bCanPriorityDealing = true;
        if (!_m_bIsPriorityDealing && _popNextPriorityNotice())
        {
            _m_bIsDealing = false;
            return;
        }
        _popNextNotice();
        _checkDone();
    }
    public void checkDone(Action _idleAction)
    {
        // Runs the action only when no notice is showing; nothing is kept, so a call made while
        // busy has no later effect.
        if (!_m_bIsDealing && !_m_bIsPriorityDealing)
        {
            if (_idleAction != null)
            {
                _idleAction();
            }
            _idleAction = null;
        }
    }
    //------------------------------------------------------------------------------
    protected bool _popNextPriorityNotice()
    {
        _AWCGUINoticeDealer _theDealer = null;
        // Linear scan for the first dealer that can show now. It is removed before showNotice, so
        // a dealer finishing synchronously cannot be picked again by the re-entrant pop.
        for (int i = 0; i < _m_lPriorityDealerList.Count; i++)
        {
            _theDealer = _m_lPriorityDealerList[i];
            if (_theDealer != null && _theDealer.canCurShow)
            {
                _m_lPriorityDealerList.RemoveAt(i);
                break;
            }
            _theDealer = null;
        }

        if (_theDealer != null)
        {
            // Set before showNotice, because a dealer that finishes synchronously calls back into
            // this class and may clear it.
            _m_bIsPriorityDealing = true;
            _theDealer.showNotice();
            return true;
        }
        // An empty pick clears the flag; this is how a finished priority dealer stops counting as
        // busy.
        _m_bIsPriorityDealing = false;
        return false;
    }
    protected bool _popNextNotice()
    {
        _AWCGUINoticeDealer _theDealer = null;
        for (int i = 0; i < _m_lDealerList.Count; i++)
        {
            _theDealer = _m_lDealerList[i];
            if (_theDealer != null && _theDealer.canCurShow)
            {
                _m_lDealerList.RemoveAt(i);
                break;
            }
            _theDealer = null;
        }

        if (_theDealer != null)
        {
            _m_bIsDealing = true;
            // Decides whether priority dealers may start while this ordinary dealer shows.
            _m_bCanPriorityDealing = _theDealer.canPlayPriority;
            _theDealer.showNotice();
            return true;
        }
        _m_bIsDealing = false;
        _m_bCanPriorityDealing = true;
        return false;
    }
    private void _checkDone()
    {
        if (!_m_bIsDealing && !_m_bIsPriorityDealing)
        {
            // Cleared before invoking, so an action that re-enters _checkDone or sets a new
            // delegate cannot run the old one twice.
            var _ndAction = _m_dDoneAllNoticeDelegate;
            _m_dDoneAllNoticeDelegate = null;
            if (_ndAction != null)
            {
                _ndAction();
            }
        }
    }
}
