/*
 * Keeps the client-side list of the player's timed buffs and their countdowns. WCGPlayerBuffInfo
 * turns a server remaining time in milliseconds into seconds and measures it against
 * Time.realtimeSinceStartup from the moment it was set. WCGPlayerBuffMgr fills the list from
 * server replies (retBuffList, addBuff, updataBuff, removeBuff). When an entry is added, refreshed
 * or removed, it raises onPlayerBuffChg through a queued mono task. A check task that re-queues
 * itself scans the list and asks the server about each entry whose countdown has run out.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using GarvaFen;

public class WCGPlayerBuffInfo
{
    private long _m_iBuffID;
    /// <summary>
    /// Despite the name this holds seconds: the constructor and updataBuffInfo both divide the
    /// server milliseconds by 1000, so 90000 becomes 90f.
    /// </summary>
    private float _m_iLeftTimeMs;
    /// <summary>
    /// Realtime-since-startup reading taken when the remaining time was last set; curLeftTime and
    /// checkBuffExist both count from here.
    /// </summary>
    private float _m_iStartCountDownTime;
    private long _m_iBuffLayer;

    public WCGPlayerBuffInfo(long _buffID, long _startTime, long _leftTime, int _buffLayer)
    {
        _m_iBuffID = _buffID;
        _m_iLeftTimeMs = _leftTime / 1000f;
        _m_iStartCountDownTime = Time.realtimeSinceStartup;
        _m_iBuffLayer = _buffLayer;
    }

    public long BuffID { get { return _m_iBuffID; } }

    public float LeftTimeS { get { return _m_iLeftTimeMs; } }

    public long BuffLayer { get { return _m_iBuffLayer; } }

    /// <summary>
    /// Seconds still left, computed fresh on each read. With the countdown started at 100.0, 90 s
    /// left and the clock at 130.0, this gives 60. It goes negative once the buff has run out
    /// rather than stopping at zero.
    /// </summary>
    public float curLeftTime { get { return _m_iStartCountDownTime + _m_iLeftTimeMs - Time.realtimeSinceStartup; } }

    /// <summary>
    /// Restarts the countdown from now with the new remaining time and layer, then queues the
    /// manager's change event through the mono task manager.
    /// </summary>
    public void updataBuffInfo(long _startTime, long _leftTime, long _layer)
    {
        _m_iLeftTimeMs = _leftTime / 1000f;
        _m_iStartCountDownTime = Time.realtimeSinceStartup;
        _m_iBuffLayer = _layer;
        // The delegate is read from the singleton manager when this line runs, so the task gets
        // the handlers registered at that moment.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(WCGSingleton<WCGPlayerBuffMgr>.instance.onPlayerBuffChg));
    }

    public bool checkBuffExist()
    {
        // True while elapsed time is strictly below the remaining time; with 90 s left it turns
        // false once 90 s have passed since the countdown started.
        return (Time.realtimeSinceStartup - _m_iStartCountDownTime) < _m_iLeftTimeMs;
    }
}

/// <summary>
/// Singleton that owns the buff list and registers itself with WCGPlayerBuffShowMgr through
/// _IWCGPlayerBuffInterface.
/// </summary>
public class WCGPlayerBuffMgr : WCGSingleton<WCGPlayerBuffMgr>, _IWCGPlayerBuffInterface
{
    /// <summary>
    /// Buffs in arrival order; lookups go by BuffID and take the first match.
    /// </summary>
    List<WCGPlayerBuffInfo> _m_lPlayerBuffInfoList;
    /// <summary>
    /// Raised through ALCommonActionMonoTask when an entry is added, refreshed or removed;
    /// retBuffList and reset replace or empty the list without raising it.
    /// </summary>
    public System.Action onPlayerBuffChg;

    #region method
    public WCGPlayerBuffMgr()
    {
        _m_lPlayerBuffInfoList = new List<WCGPlayerBuffInfo>();
        // Starts the periodic expiry scan as soon as the singleton is built; from then on the task
        // keeps re-queuing itself from deal.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskPlayerBuffCheck());
        WCGSingleton<WCGPlayerBuffShowMgr>.instance.regShowMgr(this);

        onPlayerBuffChg = null;
    }

    public int Count { get { return _m_lPlayerBuffInfoList == null ? 0 : _m_lPlayerBuffInfoList.Count; } }

    /// <summary>
    /// Runs the expiry scan and then adds itself back to the task manager with the value 3, so the
    /// scan comes round again.
    /// </summary>
    protected class WCGMonoTaskPlayerBuffCheck : _IALBaseMonoTask
    {
        #region method

        public WCGMonoTaskPlayerBuffCheck()
        {
        }

        public void deal()
        {
            WCGSingleton<WCGPlayerBuffMgr>.instance.checkAllBuffActive();
            ALMonoTaskMgr.instance.addMonoTask(this, 3);
        }
        #endregion
    }

    public string getLeftTime(long _buffID)
    {
        if (_m_lPlayerBuffInfoList == null) return null;

        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _buffInfo = _m_lPlayerBuffInfoList[i];
            if (_buffInfo == null) continue;
            if (_buffInfo.BuffID == _buffID)
            {
                // Formats the live countdown, so repeated calls give a shrinking value; null comes
                // back when no entry has the id.
                return LANRARIATimeUtil.SecondsToTime_Two(_buffInfo.curLeftTime);
            }
        }
        return null;
    }

    /// <summary>
    /// 通过下标获取对应的Buff信息
    /// </summary>
    public WCGPlayerBuffInfo getBuffInfoWithIndex(int _index)
    {
        // Guards only the upper bound: an index equal to Count or beyond yields null.
        if (_m_lPlayerBuffInfoList == null || _index > _m_lPlayerBuffInfoList.Count - 1) return null;

        return _m_lPlayerBuffInfoList[_index];
    }

    /// <summary>  
    /// 重置玩家Buff库
    /// </summary>
    public void reset()
    {
        // Empties the list without raising onPlayerBuffChg.
        _m_lPlayerBuffInfoList.Clear();
    }

    ///<summary>
    ///请求玩家Buff列表
    ///</summary>
    public void reqBuff()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_022_PlayerBuffOp.make_001_ReqBuffList());
    }

    ///<summary>
    ///请求玩家Buff信息
    ///</summary>
    public void reqGetBuffInfo(long _buffID)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_022_PlayerBuffOp.make_002_ReqGetBuffInfo(_buffID));
    }

    /// <summary>  
    /// 检测所有Buff状态 是否启用
    /// </summary>
    public void checkAllBuffActive()
    {
        if (_m_lPlayerBuffInfoList == null) return;

        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _buffInfo = _m_lPlayerBuffInfoList[i];
            if (_buffInfo == null) continue;
            // Expired entries stay in the list and are asked about again on every scan until
            // addBuff, updataBuff, removeBuff or retBuffList changes them.
            if (!_buffInfo.checkBuffExist())
            {
                reqGetBuffInfo(_buffInfo.BuffID);
            }
        }
    }

    /// <summary>
    /// 获取玩家Buff信息
    /// </summary>
    public WCGPlayerBuffInfo getPlayerBuff(long _buffID)
    {
        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _buffInfo = _m_lPlayerBuffInfoList[i];
            if (_buffInfo == null) continue;
            // Expired buffs are treated as absent here; addBuff looks up expired ids as well
            // and refreshes them.
            if (_buffInfo.BuffID == _buffID && _buffInfo.checkBuffExist())
            {
                return _buffInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取Buff列表
    /// </summary>
    public void retBuffList(List<ZALSALIO_BuffInfo> _buffs)
    {
        // Counts this reply as a finished step before any check, so the step is counted even when
        // the list or the reply is null.
        WCGGSClientListener.reqBeforePlayerInfoStepCounter.addDoneStepCount();
        if (_m_lPlayerBuffInfoList == null || _buffs == null) return;
        // The reply replaces the whole list; null entries in it are skipped, and no change event
        // is raised.
        reset();
        for (int i = 0; i < _buffs.Count; i++)
        {
            ZALSALIO_BuffInfo _buffInfo = _buffs[i];
            if (_buffInfo == null) continue;
            _m_lPlayerBuffInfoList.Add(new WCGPlayerBuffInfo(_buffInfo.getBuffId(), _buffInfo.getAddTimeMs(), _buffInfo.getLeftTimeMs(), _buffInfo.getLayer()));
        }
    }

    /// <summary>
    /// 移除一个Buff
    /// </summary>
    public void removeBuff(long _buffID)
    {
        if (_m_lPlayerBuffInfoList == null) return;

        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _buffInfo = _m_lPlayerBuffInfoList[i];
            if (_buffInfo == null) continue;
            if (_buffInfo.BuffID == _buffID)
            {
                // Only the first entry with the id is removed, and the change event fires only
                // when one is found.
                _m_lPlayerBuffInfoList.Remove(_buffInfo);
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(onPlayerBuffChg));
                return;
            }
        }
    }

    /// <summary>
    /// 增加一个Buff
    /// </summary>
   public void addBuff(ZALSALIO_BuffInfo _buffInfo)
    {
        if (_m_lPlayerBuffInfoList == null || _buffInfo == null) return;
        
        WCGPlayerBuffInfo _playerBuffInfo = _m_lPlayerBuffInfoList.Find(_info => _info != null && _info.BuffID == _buffInfo.getBuffId());
        if (_playerBuffInfo != null)
        {//如果已存在，则刷新信息
            // updataBuffInfo raises the change event itself, hence the early return without a
            // second event.
            _playerBuffInfo.updataBuffInfo(_buffInfo.getAddTimeMs(), _buffInfo.getLeftTimeMs(), _buffInfo.getLayer());
            return;
        }
        _m_lPlayerBuffInfoList.Add(new WCGPlayerBuffInfo(_buffInfo.getBuffId(), _buffInfo.getAddTimeMs(), _buffInfo.getLeftTimeMs(), _buffInfo.getLayer()));
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(onPlayerBuffChg));
    }

    /// <summary>
    /// 更新一个Buff
    /// </summary>
    public void updataBuff(ZALSALIO_BuffInfo _buffInfo)
    {
        if (_m_lPlayerBuffInfoList == null || _buffInfo == null) return;

        // Like addBuff this also refreshes expired entries with a matching id.
        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _playerBuffInfo = _m_lPlayerBuffInfoList[i];
            if (_playerBuffInfo == null) continue;
            if (_playerBuffInfo.BuffID == _buffInfo.getBuffId())
            {
                _playerBuffInfo.updataBuffInfo(_buffInfo.getAddTimeMs(), _buffInfo.getLeftTimeMs(), _buffInfo.getLayer());
                return;
            }
        }
        // No entry had the id, so addBuff's own search also misses and the buff is appended with a
        // change event.
        addBuff(_buffInfo);
    }

    //测试接口
    /// <summary>
    /// 打印当前所有存在的Buff信息
    /// </summary>
    public void debug()
    {
        if (_m_lPlayerBuffInfoList == null) return;

        // Builds a tab-separated table, one row per buff with its live remaining seconds, and
        // writes it at error level.
        string _showLog = "\nBuff ID\t剩余时间\tBuff层数";
        for (int i = 0; i < _m_lPlayerBuffInfoList.Count; i++)
        {
            WCGPlayerBuffInfo _buffInfo = _m_lPlayerBuffInfoList[i];
            if (_buffInfo == null) continue;
            _showLog += string.Format("\n{0}\t{1}\t{2}", _buffInfo.BuffID, _buffInfo.curLeftTime, _buffInfo.BuffLayer);
        }
        Debug.LogError(_showLog);
    }
    #endregion
}
