/*
 * Runtime state of one team's auto-battle. It binds a WCGBattleTeam to its WCGAutoBattleRef,
 * throttles how often the configured decision tree runs, and keeps an integer map exposed through
 * the indexer. init must succeed before deal does anything, and destroy clears both references.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGAutoBattle
{
    private WCGBattleTeam _m_battleTeam;
    private WCGAutoBattleRef _m_autoBattleRef;

    private long _m_lastDealTick;
    private Dictionary<int, int> _m_aValueMap = new Dictionary<int, int>();
    private bool _m_bPause;

    public WCGAutoBattle()
    { }

    public bool Pause
    {
        get
        {
            return _m_bPause;
        }
        set
        {
            _m_bPause = value;
        }
    }

    public WCGBattleTeam Team
    { get { return _m_battleTeam; } }

    /// <summary>
    /// Unset keys read as 0, and setting a key adds or overwrites it, so entries never need
    /// initialising.
    /// </summary>
    public int this[int index]
    {
        get
        {
            int value = 0;
            _m_aValueMap.TryGetValue(index, out value);
            return value;
        }
        set
        {
            _m_aValueMap[index] = value;
        }
    }

    public bool init(WCGBattleTeam _team, WCGAutoBattleRef _abRef)
    {
        if(_team == null || _abRef == null)
        {
            return false;
        }

        _m_battleTeam = _team;
        _m_autoBattleRef = _abRef;

        _m_bPause = false;

        return true;
    }

    public void destroy()
    {
        _m_battleTeam = null;
        _m_autoBattleRef = null;
    }

    public void deal()
    {
        // With DealInterval 1000 and the last run at 5000, a call at 5600 returns early; a call at
        // 6000 runs and records 6000. After destroy, the null ref makes every call return.
        if(_m_autoBattleRef == null || ALCommon.getNowTimeMill() - _m_lastDealTick < _m_autoBattleRef.DealInterval || _m_bPause)
        {
            return;
        }
        _m_lastDealTick = ALCommon.getNowTimeMill();

        _m_autoBattleRef.dealAutoBattle(this);
    }

    public bool triggerTimer(long _timerId)
    {
        return _m_autoBattleRef.triggerTimer(this, _timerId);
    }
}
