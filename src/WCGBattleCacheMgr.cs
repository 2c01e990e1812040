/*
 * Owns the two effect-command pools used in battle. The constructor initializes each pool with a
 * freshly built command as its template.
 */
using UnityEngine;
using GarvaFen;

public class WCGBattleCacheMgr
{
    private WCGEffectCommandCache _m_ccEffectCommandCache = null;
    private WCGPosEffectCommandCache _m_ccPosEffectCommandCache = null;

    //构造函数
    public WCGBattleCacheMgr(WCGBattleMgr _mgr)
    {
        _m_ccEffectCommandCache = new WCGEffectCommandCache();
        _m_ccEffectCommandCache.init(new EffectCommand());
        _m_ccPosEffectCommandCache = new WCGPosEffectCommandCache();
        _m_ccPosEffectCommandCache.init(new PosEffectCommand());
    }

    /// <summary>
    /// Returns null after discard, so callers must not use it once the manager is discarded.
    /// </summary>
    public WCGEffectCommandCache effectComCache
    {
        get
        {
            return _m_ccEffectCommandCache;
        }
    }

    public WCGPosEffectCommandCache posEffectComCache
    {
        get
        {
            return _m_ccPosEffectCommandCache;
        }
    }

    public void discard()
    {
        // Each pool is discarded if present and then nulled, so calling discard twice skips the
        // already cleared pools.
        if (_m_ccEffectCommandCache != null)
        {
            _m_ccEffectCommandCache.discard();
        }
        _m_ccEffectCommandCache = null;

        if (_m_ccPosEffectCommandCache != null)
        {
            _m_ccPosEffectCommandCache.discard();
        }
        _m_ccPosEffectCommandCache = null;
    }
}
