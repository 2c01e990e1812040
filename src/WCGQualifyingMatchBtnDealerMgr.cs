/*
 * Sends match-button events to handler objects for each match type and keeps the on-screen
 * buttons' timers refreshed. The constructor fills an array indexed by the match type's integer
 * value and registers itself as a mono task. Init hooks the click, activated and inactivated
 * events on the button manager once. Clicks pass the idle, handler, forbidden and lock checks
 * before reaching a handler's OnBtnClicked. Activated buttons are tracked in a list that deal
 * refreshes, and deal then reschedules itself after 0.5 seconds.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGQualifyingMatchBtnDealerMgr : _IALBaseMonoTask
{
    /// <summary>
    /// Set by Init so the three button events are hooked only once.
    /// </summary>
    private bool                        _m_bInited;

    /// <summary>
    /// Slot i holds the handler whose matchType casts to i; unregistered slots stay null.
    /// </summary>
    private _AWCGBasicMatchBtnObj[]     _m_arrDealerArr;

    private List<WCGGQualifyingMatchBtnInfo> _m_lMatchBtnList;

    public WCGQualifyingMatchBtnDealerMgr()
    {
        // The array is sized to the enum count, so each registered type's integer value must fall
        // below that count.
        int _iEnumCnt = ALCommon.getEnumCount(typeof(EWCGMatchingType));
        _m_arrDealerArr = new _AWCGBasicMatchBtnObj[_iEnumCnt];

        _regDealer(new WCGMatchBtn_1VS1());
        _regDealer(new WCGMatchBtn_2VS2());
        _regDealer(new WCGMatchBtn_3VS3());
        _regDealer(new WCGMatchBtn_Equitable_1vs1());

        _m_lMatchBtnList = new List<WCGGQualifyingMatchBtnInfo>();

        ALMonoTaskMgr.instance.addMonoTask(this);
    }

    public void                         Init()
    {
        if ( true == _m_bInited )
        {
            return;
        }

        WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.SetBtnClickedEvent( DealBtnClicked );
        WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.SetBtnActivatedEvent( DealBtnActivated );
        WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.SetBtnInactivatedEvent( DealBtnInactivated );

        _m_bInited = true;
    }

    protected void                      _regDealer(_AWCGBasicMatchBtnObj _obj)
    {
        if ( null == _obj )
        {
            return;
        }

        // Registering a second handler for the same match type replaces the first.
        _m_arrDealerArr[( int )(_obj.matchType)] = _obj;
    }

    protected _AWCGBasicMatchBtnObj     _getDealer(EWCGMatchingType _matchType)
    {
        return _m_arrDealerArr[( int )_matchType];
    }

    /// <summary>
    /// Checks run in order: the player must be IDLE, a handler must exist, the player must not be
    /// forbidden, and the function must not be LOCK. The first failure shows a tip or logs an error
    /// and stops the click.
    /// </summary>
    public void                         DealBtnClicked(EWCGMatchingType _matchingType, bool _directEnterMatch)
    {
        if ( WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.IDLE )
        {
            // The state name is turned into a translation key by prefixing "#*" and is passed as
            // the format argument of the "#*in_the_state" text.
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*in_the_state", WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*" + WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state ) ) );
            return;
        }

        _AWCGBasicMatchBtnObj _obj = _getDealer(_matchingType);
        if ( null == _obj )
        {
            Debug.LogError("Get Matching Dealer Fail!!! matching: " + _matchingType);
            return;
        }

        if ( true == _obj.isForbidden() )
        {
            _showForbiddenTips();
            return;
        }

        if ( EWCGUnlockType.LOCK == _obj.getLockState() )
        {
            _showFuncLockedTips(_obj.matchType, _obj.getLockFunc());
            return;
        }

        _obj.OnBtnClicked(_directEnterMatch);
    }

    /// <summary>
    /// A button that is already tracked is ignored. A new one is updated at once, so its timer
    /// shows before the next periodic refresh.
    /// </summary>
    public void                         DealBtnActivated( WCGGGUIMonoQualifyingMatchBtn _btn )
    {
        if ( null == _btn )
        {
            return;
        }

        var _cMatchBtnInfo = _getBtnInfo( _btn );
        if ( null != _cMatchBtnInfo )
        {
            return;
        }

        _cMatchBtnInfo = new WCGGQualifyingMatchBtnInfo( _btn );
        _m_lMatchBtnList.Add( _cMatchBtnInfo );

        _update( _btn );
    }

    public void                         DealBtnInactivated(WCGGGUIMonoQualifyingMatchBtn _btn)
    {
        if ( null == _btn )
        {
            return;
        }

        WCGGQualifyingMatchBtnInfo _cMatchBtnInfo = null;
        for ( int i = 0; i < _m_lMatchBtnList.Count; i++ )
        {
            _cMatchBtnInfo = _m_lMatchBtnList[i];
            if ( null == _cMatchBtnInfo)
            {
                continue;
            }

            // The first matching entry is discarded and removed. The break avoids skipping an
            // element after RemoveAt shifts the list.
            if ( _cMatchBtnInfo.wnd == _btn )
            {
                _cMatchBtnInfo.discard();
                _m_lMatchBtnList.RemoveAt(i);
                break;
            }
        }
    }

    protected WCGGQualifyingMatchBtnInfo _getBtnInfo(WCGGGUIMonoQualifyingMatchBtn _btn)
    {
        for ( int i = 0; i < _m_lMatchBtnList.Count; i++ )
        {
            if ( _m_lMatchBtnList[i].wnd == _btn )
            {
                return _m_lMatchBtnList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The task callback refreshes every tracked button and then queues itself again with a 0.5
    /// second delay, which keeps the countdowns ticking.
    /// </summary>
    public void                         deal()
    {
        UpdateBtns();

        ALMonoTaskMgr.instance.addMonoTask(this, 0.5f);
    }

    void                                UpdateBtns()
    {
        for ( int i = 0; i < _m_lMatchBtnList.Count; i++ )
        {
            _update( _m_lMatchBtnList[i].wnd );
        }
    }

    /// <summary>
    /// An open match shows only the opening timer with seconds until close. Otherwise only the
    /// closing timer shows, with seconds until open. Text comes from the two formatter callbacks.
    /// </summary>
    protected void                      _update(WCGGGUIMonoQualifyingMatchBtn _btn)
    {
        if ( null == _btn )
        {
            return;
        }

        _AWCGBasicMatchBtnObj _obj = _getDealer(_btn.matchType);
        if ( null == _obj )
        {
            return;
        }

        if ( true == _obj.isOpen() )
        {
            ALUGUICommon.setGameObjDisable(_btn.closingTimer);
            ALUGUICommon.setGameObjEnable(_btn.openingTimer);
            _btn.setOpenDuration(_obj.getOpenDuration(), _getOpenDurationTxt);
        }
        else
        {
            ALUGUICommon.setGameObjDisable(_btn.openingTimer);
            ALUGUICommon.setGameObjEnable(_btn.closingTimer);
            _btn.setCloseDuration(_obj.getCloseDuration(), _getCloseDurationTxt);
        }
    }

    protected string                    _getOpenDurationTxt(EWCGMatchingType _matchType, int _duration)
    {
        // The key is "#*enable" followed by the enum name, and the duration is formatted as hours,
        // minutes and seconds.
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*enable" + _matchType, LANRARIATimeUtil.SecondsToTime_hms(_duration));
    }

    protected string                    _getCloseDurationTxt(EWCGMatchingType _matchType, int _duration)
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*disable" + _matchType, LANRARIATimeUtil.SecondsToTime_hms(_duration));
    }

    protected virtual void              _showForbiddenTips()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueForbidMatchNode());
    }

    protected virtual void              _showFuncLockedTips(EWCGMatchingType _matchType, EWCGLockFuncType _lockFuncType)
    {
        // The tip key ends with the match type's name, and the unlock level for its lock function
        // is filled in as the argument.
        string _strTip = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + _matchType, WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(_lockFuncType));
        WCGGGUIWndCenterTips.instance.showTextInfo(_strTip);
    }

    /// <summary>
    /// Pairs a tracked button with an unlock-function window. The window is created and shown only
    /// when the button has an unlockBehaviourItem.
    /// </summary>
    public class WCGGQualifyingMatchBtnInfo
    {
        public WCGGQualifyingMatchBtnInfo(WCGGGUIMonoQualifyingMatchBtn _btn)
        {
            _m_wnd = _btn;
            if ( null != _btn.unlockBehaviourItem )
            {
                _m_ufUnlockFunction = new WCGGGUIWndBaseUnlockFunctionPrefabWnd( _btn.unlockBehaviourItem );
                _m_ufUnlockFunction.showWnd();
            }
        }

        public      WCGGGUIMonoQualifyingMatchBtn       wnd
        {
            get { return _m_wnd; }
        }

        public      WCGGGUIMonoQualifyingMatchBtn       _m_wnd;
        private     WCGGGUIWndBaseUnlockFunctionPrefabWnd  _m_ufUnlockFunction;

        /// <summary>
        /// Drops the button reference and discards the unlock window if one exists, so the entry
        /// holds nothing after removal.
        /// </summary>
        public void                                     discard()
        {
            _m_wnd = null;

            if ( _m_ufUnlockFunction != null )
            {
                _m_ufUnlockFunction.discard();
            }
            _m_ufUnlockFunction = null;
        }
    }
}
