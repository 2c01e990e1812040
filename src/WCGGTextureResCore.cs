/*
 * Keeps one shared core for game textures. For each mainId and subId pair it is asked for, it
 * builds a texture load record.
 */
using GarvaFen;

/// <summary>
/// 游戏贴图资源核心
/// </summary>
public class WCGGTextureResCore : _ATALObjCore<UnityEngine.Texture>
{
    protected static WCGGTextureResCore _g_instance = new WCGGTextureResCore();

    public WCGGTextureResCore() : base()
    {
    }

    public static WCGGTextureResCore instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGTextureResCore();
            }
            return _g_instance;
        }
    }

    protected override _ATALLoadedObjInfo<UnityEngine.Texture> _createLoadedObjInfo(int _mainId, int _subId)
    {
        // The new record ties itself to the shared core instance, not necessarily to this object.
        return new WCGGTextureLoadedObjInfo(_mainId, _subId);
    }
}
