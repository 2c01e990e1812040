/*
 * Keeps the runtime list of activities and routes server and player events into them. init builds
 * one WCGActivityInfo per activity ref from WCGRefCoreMgr, initializes each, then subscribes to
 * player, card atlas and buff change events; clear undoes the subscriptions and empties the list.
 * Any of those events, or the periodic timer task started in the constructor, calls
 * refreshAllStepData on every activity. Server replies come in through onRetActivityData,
 * onUpdateActivity, onActivitySeverStateChg and onActivityCounterChg, which find the activity by
 * id, update it and broadcast a WinMsg. Requests to the server are built with
 * WCGGSWriter_016_ActivityOp and sent through WCGGSClientListener.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class WCGActivityMgr : WCGSingleton<WCGActivityMgr>
{
    /// <summary>
    /// Holds one entry per non-null activity ref after init; clear replaces it with a new empty
    /// list rather than clearing it in place.
    /// </summary>
    private List<WCGActivityInfo>           _m_lActivityList;

    private WCGMonoTaskTimerAction          _m_ftTimerTask;

    public WCGActivityMgr ()
    {
        _m_lActivityList            = new List<WCGActivityInfo>();
        // The timer starts here, before init, so it can run over an empty list until init fills
        // it.
        _initUpdateTask();

    }

    public int ActivityCount
    {
        // Returns 0 if the list is null.
        get { return _m_lActivityList == null ? 0 : _m_lActivityList.Count ; }
    }

    public void init ()
    {
        // clear runs first and removes the handlers added below, so calling init again does not
        // leave them subscribed twice.
        clear();

        WCGActivityInfo _ai     = null;
        WCGActivityRefObj _ar   = null;

        for ( int _j = 0 ; _j < WCGSingleton<WCGRefCoreMgr>.instance.activityMap.refList.Count ; _j ++ )
        {
            _ar                 = WCGSingleton<WCGRefCoreMgr>.instance.activityMap.refList[_j];

            if ( _ar == null )
                continue;

            _m_lActivityList.Add( new WCGActivityInfo( _ar  ) );
        }

        // Every activity is created before any is initialized, so an activity's init runs with the
        // whole list already built.
        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            _ai                 = _m_lActivityList[_i];
            if ( _ai == null )
                continue;

            _ai.init();
        }

        // All four messages and the buff event lead to refreshAll.
        WinMsg.RegisterMsg( WinMsgType.ON_PLAYER_PARAM_CHANGE , _onPlayerInfoChg );
        WinMsg.RegisterMsg( WinMsgType.CARD_ATLAS_UNLOCK , _onPlayerInfoChg );
        WinMsg.RegisterMsg( WinMsgType.CARD_ATLAS_STATE_CHANGE , _onPlayerInfoChg );
        WinMsg.RegisterMsg( WinMsgType.CARD_ATLAS_CHIP_CHG , _onPlayerInfoChg );
        WCGSingleton< WCGPlayerBuffMgr>.instance.onPlayerBuffChg += _onPlayerBuffChg;
    }

    public void refreshAll ()
    {
        if ( _m_lActivityList == null )
            return;

        WCGActivityInfo _ai     = null;
        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            _ai                 = _m_lActivityList[_i];
            if ( _ai == null )
                continue;

            _ai.refreshAllStepData();
        }
    }

    private void _discardUpdateTask()
    {
        if ( _m_ftTimerTask != null )
            _m_ftTimerTask.discard();

        _m_ftTimerTask          = null;

    }

    private void _initUpdateTask ()
    {
        // Discarding first means a second call replaces the task instead of leaving two tasks
        // running.
        _discardUpdateTask();

        _m_ftTimerTask          = WCGMonoTaskTimerAction.makeFrameTask( _onTimerUpdate , 60.0f );
    }

    private void _onTimerUpdate ()
    {
        // No refresh runs while a battle stage instance exists.
        if ( _AWCGGStageBattle.instance != null )
            return;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            temp            = _m_lActivityList[_i];
            if ( temp == null )
                continue;

            temp.refreshAllStepData();
        }

    }

    /// <summary>
    /// Null input is ignored; each entry goes through onUpdateActivity, so entries for unknown
    /// activity ids are dropped.
    /// </summary>
    public void onRetActivityData( List<Common.Common_ActivityInfo> _activityInfoList )
    {
        if ( _activityInfoList == null )
            return;

        for ( int _i = 0 ; _i < _activityInfoList.Count ;_i ++ )
            onUpdateActivity( _activityInfoList[_i] );
    }

    public void onActivitySeverStateChg( long _activityId , int _step , int _stepDoneTime , bool _serverDoneState  )
    {
        // An id that is not in the list is ignored and no message is sent.
        WCGActivityInfo _ai         = getActivityInfo( _activityId );
        if ( _ai == null )
            return;

        _ai.setServerState( _step  , _stepDoneTime ,  _serverDoneState );

        WinMsg.SendMsg( WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG , new object[]{_activityId} );
    }

    public void onUpdateActivity( Common.Common_ActivityInfo _info )
    {
        if ( _info == null )
            return;

        WCGActivityInfo _ai         = getActivityInfo( _info.getActivity() );

        if ( _ai == null )
            return; 

        _ai.onUpdataActivity( _info );

        // Listeners get the activity id as the only message argument.
        WinMsg.SendMsg( WinMsgType.ON_ACTIVITY_UPDATE , new object[]{ _info.getActivity() } );
    }

    public void onActivityCounterChg ( long _activityId , long _counter  )
    {
        WCGActivityInfo _ai         = getActivityInfo( _activityId );

        if ( _ai == null )
            return; 
        
        // The message is sent only if the id was found.
        _ai.onSetCounter( _counter );
        
        WinMsg.SendMsg( WinMsgType.ON_ACTIVITY_UPDATE , new object[]{ _activityId } );
    }

    /// <summary>
    /// Linear search that returns the first match by id, or null when none matches.
    /// </summary>
    public WCGActivityInfo getActivityInfo ( long _activityId )
    {
        WCGActivityInfo _ai        = null;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            _ai                 = _m_lActivityList[_i];
            if ( _ai == null )
                continue;

            if ( _ai.id == _activityId )
                return _ai;
        }

        return null;
    }

    /// <summary>
    /// Returns a new list, empty when nothing matches; null entries are never passed to the
    /// predicate.
    /// </summary>
    public List<WCGActivityInfo> getActivityList( Predicate<WCGActivityInfo> _match  )
    {
        List<WCGActivityInfo> _rkList            = new List<WCGActivityInfo>();

        if ( _m_lActivityList == null )
            return _rkList;

        WCGActivityInfo _ai        = null;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            _ai                 = _m_lActivityList[_i];
            if ( _ai == null )
                continue;

            if ( _match.Invoke( _ai ) )
                _rkList.Add( _ai );
        }

        return _rkList;
    }

    /// <summary>
    /// Counts the entries whose isNeedShowRedTip is true; null entries are skipped.
    /// </summary>
    public int getActivityRedTipNum( List<WCGActivityInfo> _list )
    {
        int _num            = 0;
        WCGActivityInfo _ai = null;

        for ( int _i = 0 ; _i < _list.Count ; _i ++ )
        {
            _ai             = _list[_i];
            if ( _ai == null )
                continue;
            
            if ( _ai.isNeedShowRedTip() )
                _num ++;
        }

        return _num;
    }

    /// <summary>
    /// Despite its name this returns the activity itself, or null when the id is unknown, there is
    /// no current step, or that step is in RECEIVE or CAN_NOT_JOIN state.
    /// </summary>
    public WCGActivityInfo isInActivity( long _activityId )
    {
        WCGActivityInfo _ai                             = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo( _activityId );

        if ( _ai == null  || _ai.curStepInfo == null || _ai.curStepInfo.state == EWCGActivityState.RECEIVE || _ai.curStepInfo.state == EWCGActivityState.CAN_NOT_JOIN )
            return null;

        return _ai;
    }

    public void clear()
    {
        _m_lActivityList                                = new List<WCGActivityInfo>();

         WinMsg.UnregisterMsg( WinMsgType.ON_PLAYER_PARAM_CHANGE , _onPlayerInfoChg );
         WinMsg.UnregisterMsg( WinMsgType.CARD_ATLAS_UNLOCK , _onPlayerInfoChg );
         WinMsg.UnregisterMsg( WinMsgType.CARD_ATLAS_STATE_CHANGE , _onPlayerInfoChg );
         WinMsg.UnregisterMsg( WinMsgType.CARD_ATLAS_CHIP_CHG , _onPlayerInfoChg );
         WCGSingleton< WCGPlayerBuffMgr>.instance.onPlayerBuffChg -= _onPlayerBuffChg;
    }

    private void _onPlayerInfoChg( params object[] _objs )
    {
        refreshAll();
    }

    private void _onPlayerBuffChg()
    {
        refreshAll();
    }

    /// <summary>
    /// Sets the push time to the nearest future activity start. For example, remaining start
    /// seconds of 0, 300 and 120 give 120, because 0 is skipped as past. If no activity has a
    /// positive value, SetPushTime receives -1.
    /// </summary>
    public void FillPushDataByActivityOpen( WCGLocalPushObj _pushObj )
    {
        if ( _pushObj == null )
            return ;

        if ( _m_lActivityList == null )
            return;

        long _minStartTime                  = -1;
        long _curStartTime                  = -1;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            if ( _m_lActivityList[_i] == null )
                continue;

            _curStartTime                   = _m_lActivityList[_i].getRemainStartSec();

            //过去的时间不推送
            if ( _curStartTime <= 0 )
                continue;

            //先找出最近需要推送的时间
            if ( _minStartTime == -1 || _curStartTime < _minStartTime )
                _minStartTime               = _curStartTime ;
           
        }

        _pushObj.SetPushTime( _minStartTime );
    }

    /// <summary>
    /// Same search as FillPushDataByActivityOpen but over remaining end seconds, so the push
    /// targets the next activity to close; -1 is passed when none is still open.
    /// </summary>
    public void FillPushDataByActivityOver( WCGLocalPushObj _pushObj )
    {
        if ( _pushObj == null )
            return ;

        if ( _m_lActivityList == null )
            return;

        long _minCloseTime                  = -1;
        long _curCloseTime                  = -1;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            if ( _m_lActivityList[_i] == null )
                continue;
            
            _curCloseTime                   = _m_lActivityList[_i].getRemainEndSec();
            
            //过去的时间不推送
            if ( _curCloseTime <= 0 )
                continue;
            
            //先找出最近需要推送的时间
            if ( _minCloseTime == -1 || _curCloseTime < _minCloseTime )
                _minCloseTime               = _curCloseTime ;
            
        }

        _pushObj.SetPushTime( _minCloseTime );

    }


    //内部使用
    private WCGActivityInfo temp;

    /// <summary>
    /// Counts the activities whose isCanShow returns true.
    /// </summary>
    public int getShowInActivityWndNum()
    {
        int _num                   = 0;
        WCGActivityInfo _ai        = null;

        for ( int _i = 0 ; _i < _m_lActivityList.Count ; _i ++ )
        {
            _ai                 = _m_lActivityList[_i];
            if ( _ai.isCanShow() )
                _num ++;
        }

        return _num;
    }

    /// <summary>
    /// Resolves the id first; an unknown id gives null, which the other overload ignores.
    /// </summary>
    public void setActivityIsNew ( long _activityId , bool _isRead  )
    {
        setActivityIsNew(  getActivityInfo( _activityId ) ,  _isRead ) ;
    }

    public void setActivityIsNew ( WCGActivityInfo _activity , bool _isRead  )
    {
        if ( _activity == null )
            return;

        _activity.isRead                = _isRead;
    }

    public void reqActivityData()
    {
        WCGGSClientListener.sendMsgByLog( WCGGSWriter_016_ActivityOp.make_001_ReqActivityData() );
    }

    public void   reqActivityDone( long _activityId , int _step , int _doneTimes )
    {
        // The step and done count are passed to the server exactly as given.
        WCGGSClientListener.sendMsgByLog( WCGGSWriter_016_ActivityOp.make_003_ReqActivityDone( _activityId , _step  , _doneTimes ));
    }

    public void reqReadActivityData( long _activityId )
    {
        WCGGSClientListener.sendMsgByLog( WCGGSWriter_016_ActivityOp.make_017_ReqReadActivityData( _activityId ));
    }
}
