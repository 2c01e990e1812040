/*
 * Suppresses repeated battle triggers near the same map point within a time window. doTrigger
 * first drops expired or null points and then looks for a live point in range of (_x, _z). A hit
 * refreshes that point's expiry and ends the call, while a miss records a new point and fires
 * onBattleTrigger with it. discard empties the list and drops the callback.
 */
using System;
using System.Collections.Generic;

public class WCGBattleTriggerMgr
{
    /// <summary>
    /// Window in logic milliseconds: a point made or refreshed at 5000 stays live until the logic
    /// time passes 15000.
    /// </summary>
    public const long VALID_TIME = 10000;
    /// <summary>
    /// Strict upper limit on the value DLMapPos.SqrDistance returns; a result of exactly 100 counts
    /// as out of range.
    /// </summary>
    public const float VAILD_SQR_DIS = 100;

    public class TriggerPos
    {
        private int _m_iX;
        private int _m_iZ;
        private long _m_lDisableLogicTimeMS;

        public TriggerPos(int _x, int _z, long _logicTimeMs)
        {
            _m_iX = _x;
            _m_iZ = _z;
            _m_lDisableLogicTimeMS = _logicTimeMs + VALID_TIME;
        }

        public int x { get { return _m_iX; } }
        public int z { get { return _m_iZ; } }

        /// <summary>
        /// Expiry is strict, so exactly VALID_TIME after the last refresh the point is still live.
        /// </summary>
        public bool isExpire(long _curLogicTimeMs) { return _m_lDisableLogicTimeMS < _curLogicTimeMs; }
        public void refreshTime(long _curLogicTimeMs) { _m_lDisableLogicTimeMS = _curLogicTimeMs + VALID_TIME;  }

        public bool inRange(int _x, int _z) { return DLMapPos.SqrDistance(_x, _z, _m_iX, _m_iZ) < VAILD_SQR_DIS; }
    }

    public Action<TriggerPos> onBattleTrigger;

    private List<TriggerPos> triggerPosList = new List<TriggerPos>();


    public WCGBattleTriggerMgr() { }

    public void discard() 
    {
        triggerPosList.Clear();
        onBattleTrigger = null;
    }

    public void doTrigger(int _x, int _z, long _logicTimeMs) 
    {
        TriggerPos pos = null;
        int inRangeCount = 0;
        // Only points met before the first hit get pruned, because the loop breaks on a match;
        // stale points further on stay until a later call. The i-- keeps the index on the element
        // that slid into the removed slot.
        for (int i = 0; i < triggerPosList.Count; i++) 
        {
            pos = triggerPosList[i];
            if (pos == null || pos.isExpire(_logicTimeMs) ) {
                triggerPosList.RemoveAt(i);
                i--;
            } else if (pos.inRange(_x, _z)) {
                pos.refreshTime(_logicTimeMs);
                inRangeCount++;
                break;
            }
        }

        // The break keeps inRangeCount at 0 or 1; 0 means no live point was near.
        if (inRangeCount == 0) {
            pos = new TriggerPos(_x, _z, _logicTimeMs);
            triggerPosList.Add(pos);
            if (onBattleTrigger != null) {
                onBattleTrigger.Invoke(pos);
            }
        }
    }
}
