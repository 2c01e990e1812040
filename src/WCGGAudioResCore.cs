/*
 * Serves audio prefabs through one shared core: for each main and sub id it is asked to load, it
 * answers with a prefab info indexed by those ids.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 游戏音频资源核心: audio prefabs (WCGGAudioIndex), each an object with its audio source.
/// </summary>
public class WCGGAudioResCore : _ATALObjCore<GameObject>
{
    protected static WCGGAudioResCore _g_instance = new WCGGAudioResCore();

    public WCGGAudioResCore() : base()
    {
    }

    public static WCGGAudioResCore instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGAudioResCore();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// The new info is given this core as its owner.
    /// </summary>
    protected override _ATALLoadedObjInfo<GameObject> _createLoadedObjInfo(int _mainId, int _subId)
    {
        return new WCGGPrefabLoadedObjInfo(new WCGGAudioIndex { mainId = _mainId, subId = _subId }, this);
    }
}
