using UnityEngine;

/// <summary>
/// 头像背景框: one avatar frame of the table (WCGSOIconBgkRefObj) with the player's state of it.
/// A free frame is always unlocked; another is unlocked when the server says so, for ever or
/// until lockedTimeSinceStart (a Time.realtimeSinceStartup value; 0 means no end).
/// </summary>
public class WCGIconBgk
{
    private WCGSOIconBgkRefObj _m_rRefObj;

    public bool isUnlock;
    public float lockedTimeSinceStart;

    public WCGIconBgk(WCGSOIconBgkRefObj _refObj)
    {
        _m_rRefObj = _refObj;
        isUnlock = _refObj.isFree;
        lockedTimeSinceStart = 0;
    }

    public WCGSOIconBgkRefObj refObj { get { return _m_rRefObj; } }
    public long id { get { return _m_rRefObj.id; } }
    public string name { get { return _m_rRefObj.name; } }
    public string des { get { return _m_rRefObj.des; } }
    public WCGGTextureIndex texIdx { get { return _m_rRefObj.iconTex; } }

    /// <summary>
    /// A frame that is not free and has an unlock price can be bought.
    /// </summary>
    public bool canUnlockByCosting
    {
        get
        {
            return !_m_rRefObj.isFree
                && null != _m_rRefObj.unlockCostList
                && _m_rRefObj.unlockCostList.Count > 0;
        }
    }

    /// <summary>
    /// Unlocks the frame for _leftTimeS seconds from now; 0 or less means for ever.
    /// </summary>
    public void setUnlock(int _leftTimeS)
    {
        isUnlock = true;
        lockedTimeSinceStart = _leftTimeS > 0 ? Time.realtimeSinceStartup + _leftTimeS : 0;
    }

    /// <summary>
    /// Locks the frame again, unless it is free.
    /// </summary>
    public void setLock()
    {
        isUnlock = _m_rRefObj.isFree;
        lockedTimeSinceStart = 0;
    }

    /// <summary>
    /// Locks a timed frame whose time has run out; when it is the frame the player wears, the
    /// server is told.
    /// </summary>
    public void updateRemainTime()
    {
        if (!isUnlock || lockedTimeSinceStart <= 0 || Time.realtimeSinceStartup < lockedTimeSinceStart)
        {
            return;
        }

        setLock();
        if (this == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk)
        {
            WCGSingleton<WCGIconBgkMgr>.instance.reqLockedUsingIconBgk();
        }
    }
}
