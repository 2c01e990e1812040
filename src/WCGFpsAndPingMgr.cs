/*
 * Keeps a smoothed frame rate, lobby and battle-room latency, and device network reachability, and
 * calls optional callbacks when each changes. Its constructor registers three self-rescheduling
 * tasks with ALMonoTaskMgr: a lobby heartbeat sender, a per-frame FPS sampler that calls tick, and
 * a reachability poller that runs every 5 seconds. Heartbeat replies are processed by
 * dealHeartPackMesg and dealRoomHeartPackMesg. Each reply updates a five-sample ping window,
 * records the server time tag against local unscaled time, and queues the next heartbeat 5 seconds
 * later. Room heartbeats start only through startRoomHeartPack and stop once the battle serial
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGFpsAndPingMgr
{
    #region 构造函数
    /// <summary>
    /// Besides zeroing state, this captures the current reachability, so a device that starts
    /// offline raises no callback until its state changes.
    /// </summary>
    protected WCGFpsAndPingMgr() 
    {
        _m_fFps = 0;
        _m_fTotalFrameTime = 0;
        _m_lFrameTimeList = new List<float>();
        _m_lTotalPing = 0;
        _m_lPingList = new List<long>();
        _m_lTotalRoomPing = 0;
        _m_lRoomPingList = new List<long>();
        _m_lPingMS = 0;
        _m_lAvgPingMS = 0;
        _m_fServer2ClientTime = 0;
        _m_lServerTimeTag = 0;
        _m_eNetState = Application.internetReachability;
        _m_lRoomPingMS = 0;
        _m_lAvgRoomPingMS = 0;
        _m_fRoomServer2ClientTime = 0;
        _m_lRoomServerTimeTag = 0;
        _m_dFpsChgDelegate = null;
        _m_dPingChgDelegate = null;
        _m_dRoomPingChgDelegate = null;
        _m_dNetStateChgDelegate = null;

        // The tasks keep no reference to this object and reach it through the static instance
        // property.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendHeartPack());
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskCalFps());
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskCheckNet());
    }
    #endregion

    #region 单例
    public static WCGFpsAndPingMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGFpsAndPingMgr();
            }
            return _g_instance;
        }
    }
    /// <summary>
    /// The field initializer creates the instance at type initialization, so the lazy check in the
    /// getter normally finds it already set.
    /// </summary>
    static WCGFpsAndPingMgr _g_instance = new WCGFpsAndPingMgr();
    #endregion
    #region 属性变量
    public EWCGPingState pingType { get { return _m_ePingType; } }
    public EWCGPingState roomPingType { get { return _m_eRoomPingType; } }
    public float fpsValue { get { return _m_fFps; } }
    public long pingMS { get { return _m_lPingMS; } }
    public long avgPingMS { get { return _m_lAvgPingMS; } }
    public long maxPingMS { get { return _m_lMaxPingMS; } }
    public long roomPingMS { get { return _m_lRoomPingMS; } }
    public long avgRoomPingMS { get { return _m_lAvgRoomPingMS; } }
    public long maxRoomPingMS { get { return _m_lMaxRoomPingMS; } }
    /// <summary>
    /// Estimates the current server time in milliseconds by adding the local unscaled time elapsed
    /// since the last reply to the tag received with it. Example: tag 1,000,000 received at
    /// unscaledTime 10.0 gives 1,002,500 at 12.5. Returns 0 until the first reply has arrived.
    /// </summary>
    public long serverTimeTag { get { return _m_fServer2ClientTime == 0 ? 0L : _m_lServerTimeTag + (long)((Time.unscaledTime - _m_fServer2ClientTime) * 1000); } }
    public long roomServerTimeTag { get { return _m_fRoomServer2ClientTime == 0 ? 0L : _m_lRoomServerTimeTag + (long)((Time.unscaledTime - _m_fRoomServer2ClientTime) * 1000); } }
    public System.Action<int> fpsChgDelegate { get { return _m_dFpsChgDelegate; } set { _m_dFpsChgDelegate = value; } }
    public System.Action<EWCGPingState, long, long> pingChgDelegate { get { return _m_dPingChgDelegate; } set { _m_dPingChgDelegate = value; } }
    public System.Action<EWCGPingState, long, long> roomPingChgDelegate { get { return _m_dRoomPingChgDelegate; } set { _m_dRoomPingChgDelegate = value; } }
    public System.Action NetStateChgDelegate { get { return _m_dNetStateChgDelegate; } set { _m_dNetStateChgDelegate = value; } }
    System.Action<int> _m_dFpsChgDelegate;
    System.Action<EWCGPingState, long, long> _m_dPingChgDelegate;
    System.Action<EWCGPingState, long, long> _m_dRoomPingChgDelegate;
    System.Action _m_dNetStateChgDelegate;

    #endregion
    #region fps计算
    float _m_fFps;
    int _m_iFpsValue;
    float _m_fTotalFrameTime;
    List<float> _m_lFrameTimeList;

    /// <summary>
    /// Keeps the last 100 frame deltas and a running sum of them, so FPS is the reciprocal of their
    /// mean. Example: 100 frames summing to 2.0 s give 1 / 0.02 = 50.
    /// </summary>
    public void tick()
    {
        _m_fTotalFrameTime += Time.deltaTime;
        _m_lFrameTimeList.Add(Time.deltaTime);
        // Subtracting each removed delta keeps the sum equal to the list contents without
        // re-adding the whole list.
        while (_m_lFrameTimeList.Count > 100)
        {
            _m_fTotalFrameTime -= _m_lFrameTimeList[0];
            _m_lFrameTimeList.RemoveAt(0);
        }
        _m_fFps = 1.0f / (_m_fTotalFrameTime / _m_lFrameTimeList.Count);
        int fpsValue = Mathf.RoundToInt(_m_fFps);
        // The callback fires only when the rounded value changes, so small fractional jitter
        // raises no notification. Example: 59.6 and 60.4 both round to 60.
        if (_m_iFpsValue != fpsValue)
        {
            _m_iFpsValue = fpsValue;
            if (_m_dFpsChgDelegate != null)
            {
                _m_dFpsChgDelegate(_m_iFpsValue);
            }
        }
    }
    #endregion
    #region pinpong
    //大厅ping值
    EWCGPingState _m_ePingType;
    long _m_lTotalPing;
    List<long> _m_lPingList;
    long _m_lPingMS;
    long _m_lAvgPingMS;
    long _m_lMaxPingMS;
    float _m_fServer2ClientTime;
    long _m_lServerTimeTag;

    //战斗室ping值
    EWCGPingState _m_eRoomPingType;
    long _m_lTotalRoomPing;
    List<long> _m_lRoomPingList;
    long _m_lRoomPingMS;
    long _m_lAvgRoomPingMS;
    long _m_lMaxRoomPingMS;
    float _m_fRoomServer2ClientTime;
    long _m_lRoomServerTimeTag;

    /// <summary>
    /// The client tag is the local millisecond time sent with the heartbeat and echoed back, so
    /// half the round trip estimates one-way latency. Example: sent at 1000 and processed at 1300
    /// gives 150 ms. The next heartbeat is queued 5 seconds after each reply.
    /// </summary>
    public void dealHeartPackMesg(long _clientTimeTag, long _serverTimeTag)
    {
        _m_lServerTimeTag = _serverTimeTag;
        _m_fServer2ClientTime = Time.unscaledTime;
        _m_lPingMS = (ALCommon.getNowTimeMill() - _clientTimeTag) / 2;
        _m_lTotalPing += _m_lPingMS;
        _m_lPingList.Add(_m_lPingMS);
        // The window keeps only the 5 newest samples, with the running total adjusted in step.
        while(_m_lPingList.Count > 5)
        {
            _m_lTotalPing -= _m_lPingList[0];
            _m_lPingList.RemoveAt(0);
        }
        // A new sample at or below the old maximum forces a rescan, because the old maximum may
        // just have left the window.
        if (_m_lPingMS > _m_lMaxPingMS)
        {
            _m_lMaxPingMS = _m_lPingMS;
        }
        else
        {
            _m_lMaxPingMS = 0;
            for (int i = 0; i < _m_lPingList.Count; ++i) 
            {
                if (_m_lPingList[i] > _m_lMaxPingMS)
                {
                    _m_lMaxPingMS = _m_lPingList[i];
                }
            }
        }
        // The list is never empty here because a sample was just added. The division is integer,
        // so fractions are dropped.
        long avgPingMS = _m_lTotalPing / _m_lPingList.Count;
        // State and callback update only when the average changes. Averages below 200 are Low,
        // above 500 are Hight, and 200 to 500 are Mid. Example: an average of 350 gives Mid.
        if (avgPingMS != _m_lAvgPingMS)
        {
            _m_lAvgPingMS = avgPingMS;
            if (_m_lAvgPingMS < 200) 
            {
                _m_ePingType = EWCGPingState.Low;
            }
            else if (_m_lAvgPingMS > 500) 
            {
                _m_ePingType = EWCGPingState.Hight;
            }
            else
            {
                _m_ePingType = EWCGPingState.Mid;
            }
            if (_m_dPingChgDelegate != null)
            {
                // The callback receives the latest sample and the window average.
                _m_dPingChgDelegate(_m_ePingType, _m_lPingMS, _m_lAvgPingMS);
            }
        }
        //5秒之后再发送这个消息
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendHeartPack(), 5);
    }

    /// <summary>
    /// Sends the first room heartbeat. Every later one is queued by dealRoomHeartPackMesg when a
    /// reply is processed.
    /// </summary>
    public void startRoomHeartPack(WCGBattleMgr _mgr) 
    {
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendRoomHeartPack(_mgr));
    }

    /// <summary>
    /// Works like the lobby handler but uses the room fields and passes the battle manager on to
    /// the next heartbeat task.
    /// </summary>
    public void dealRoomHeartPackMesg(WCGBattleMgr _mgr, long _clientTimeTag, long _serverTimeTag)
    {
        _m_lRoomServerTimeTag = _serverTimeTag;
        _m_fRoomServer2ClientTime = Time.unscaledTime;
        _m_lRoomPingMS = (ALCommon.getNowTimeMill() - _clientTimeTag) / 2;
        _m_lTotalRoomPing += _m_lRoomPingMS;
        _m_lRoomPingList.Add(_m_lRoomPingMS);
        while (_m_lRoomPingList.Count > 5)
        {
            _m_lTotalRoomPing -= _m_lRoomPingList[0];
            _m_lRoomPingList.RemoveAt(0);
        }
        if (_m_lRoomPingMS > _m_lMaxRoomPingMS)
        {
            _m_lMaxRoomPingMS = _m_lRoomPingMS;
        }
        else
        {
            _m_lMaxRoomPingMS = 0;
            for (int i = 0; i < _m_lRoomPingList.Count; ++i)
            {
                if (_m_lRoomPingList[i] > _m_lMaxRoomPingMS)
                {
                    _m_lMaxRoomPingMS = _m_lRoomPingList[i];
                }
            }
        }
        long avgPingMS = _m_lTotalRoomPing / _m_lRoomPingList.Count;
        if (avgPingMS != _m_lAvgRoomPingMS)
        {
            _m_lAvgRoomPingMS = avgPingMS;
            // A negative average, where the current time is earlier than the echoed tag, is stored
            // as 0. The next comparison is then made against 0.
            if (_m_lAvgRoomPingMS < 0) 
            {
                _m_lAvgRoomPingMS = 0;
            }
            if (_m_lAvgRoomPingMS < 200)
            {
                _m_eRoomPingType = EWCGPingState.Low;
            }
            else if (_m_lAvgRoomPingMS > 500)
            {
                _m_eRoomPingType = EWCGPingState.Hight;
            }
            else
            {
                _m_eRoomPingType = EWCGPingState.Mid;
            }
            if (_m_dRoomPingChgDelegate != null)
            {
                _m_dRoomPingChgDelegate(_m_eRoomPingType, _m_lRoomPingMS, _m_lAvgRoomPingMS);
            }
        }
        //5秒之后再发送这个消息
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSendRoomHeartPack(_mgr), 5);
    }

    #endregion
    #region 网络状态
    NetworkReachability _m_eNetState;
    /// <summary>
    /// Acts only when reachability differs from the last value seen. The callback fires only on a
    /// change into NotReachable, not on recovery.
    /// </summary>
    public void CheckNoNet()
    { 
        if (Application.internetReachability == _m_eNetState)
        {
            return;
        }
        _m_eNetState = Application.internetReachability;
        if (_m_eNetState == NetworkReachability.NotReachable && _m_dNetStateChgDelegate != null)
        {
            _m_dNetStateChgDelegate();
        }
    }
    #endregion

    #region 友元类
    /// <summary>
    /// Sends local time and the estimated server time. If no listener exists or it is exiting, the
    /// task retries in 5 seconds. After a successful send, only a processed reply schedules the
    /// next one.
    /// </summary>
    protected class WCGMonoTaskSendHeartPack : _IALBaseMonoTask
    {
        public WCGMonoTaskSendHeartPack() { }
        public void deal()
        {
            if (WCGGSClientListener.instance != null && !WCGGSClientListener.instance.isExit)
            {
                WCGGSClientListener.directSendMsg(WCGGSWriter_001_BasicOp.make_002_HeartPack(ALCommon.getNowTimeMill(), instance.serverTimeTag));
            }
            else
            {
                ALMonoTaskMgr.instance.addMonoTask(this, 5);
            }
        }
    }

    protected class WCGMonoTaskSendRoomHeartPack : _IALBaseMonoTask
    {
        /// <summary>
        /// The battle serial is captured when the task is created, which ties the task to that one
        /// battle.
        /// </summary>
        WCGBattleMgr _m_sBattleMgr;
        long _m_lRoomSerialize;
        public WCGMonoTaskSendRoomHeartPack(WCGBattleMgr _mgr) 
        {
            _m_sBattleMgr = _mgr;
            _m_lRoomSerialize = _m_sBattleMgr.battleSerialize;
        }
        public void deal()
        {
            // If the battle has changed, the task ends without rescheduling, which stops the
            // heartbeat loop of the old battle.
            if (_m_sBattleMgr.battleSerialize != _m_lRoomSerialize)
            {
                return;
            }
            if (WCGGSClientListener.instance != null && !WCGGSClientListener.instance.isExit)
            {
                WCGGSClientListener.sendMsgByLog(
                    WCGGSWriter_010_BattleOp.make_006_BattleHeartPack(
                        ALCommon.getNowTimeMill(), instance.roomServerTimeTag));
            }
            else
            {
                ALMonoTaskMgr.instance.addMonoTask(this, 5);
            }
        }
    }

    protected class WCGMonoTaskCalFps : _IALBaseMonoTask
    {
        public WCGMonoTaskCalFps() { }
        public void deal()
        {
            WCGFpsAndPingMgr.instance.tick();
            // Re-queuing for the next frame runs tick once per frame for as long as the task
            // manager runs tasks.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    protected class WCGMonoTaskCheckNet : _IALBaseMonoTask
    {
        public WCGMonoTaskCheckNet() { }
        public void deal()
        {
            WCGFpsAndPingMgr.instance.CheckNoNet();
            // Reachability is polled every 5 seconds, so a change can be noticed up to 5 seconds
            // late.
            ALMonoTaskMgr.instance.addMonoTask(this, 5); 
        }
    }

    #endregion
}
