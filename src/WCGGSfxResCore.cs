/*
 * Keeps one shared core for sound effect prefabs. For each mainId and subId pair it is asked for,
 * it builds a prefab load record.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 游戏音效资源核心: sfx prefabs (WCGGSfxIndex).
/// </summary>
public class WCGGSfxResCore : _ATALObjCore<GameObject>
{
    protected static WCGGSfxResCore _g_instance = new WCGGSfxResCore();

    public WCGGSfxResCore() : base()
    {
    }

    public static WCGGSfxResCore instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGSfxResCore();
            }
            return _g_instance;
        }
    }

    protected override _ATALLoadedObjInfo<GameObject> _createLoadedObjInfo(int _mainId, int _subId)
    {
        // The record keys on a WCGGSfxIndex of the same pair and is handed this core, not the
        // shared instance.
        return new WCGGPrefabLoadedObjInfo(new WCGGSfxIndex { mainId = _mainId, subId = _subId }, this);
    }
}
