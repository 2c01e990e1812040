/*
 * Shared loader core for GameObject prefabs whose loaded entries are keyed by a model index.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 游戏模型资源核心: actor model prefabs (WCGModelIndex).
/// </summary>
public class WCGGModelResCore : _ATALObjCore<GameObject>
{
    protected static WCGGModelResCore _g_instance = new WCGGModelResCore();

    public WCGGModelResCore() : base()
    {
    }

    public static WCGGModelResCore instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGModelResCore();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Each main and sub id pair becomes a WCGModelIndex, and the entry clones and releases
    /// instances as a game prefab.
    /// </summary>
    protected override _ATALLoadedObjInfo<GameObject> _createLoadedObjInfo(int _mainId, int _subId)
    {
        return new WCGGPrefabLoadedObjInfo(new WCGModelIndex { mainId = _mainId, subId = _subId }, this);
    }
}
