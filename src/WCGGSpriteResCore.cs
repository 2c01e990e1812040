/*
 * Keeps one shared core for game sprites. For each mainId and subId pair it is asked for, it
 * builds a sprite load record.
 */
using GarvaFen;

/// <summary>
/// 游戏Sprite资源核心
/// </summary>
public class WCGGSpriteResCore : _ATALObjCore<UnityEngine.Sprite>
{
    protected static WCGGSpriteResCore _g_instance = new WCGGSpriteResCore();

    public WCGGSpriteResCore() : base()
    {
    }

    public static WCGGSpriteResCore instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGSpriteResCore();
            }
            return _g_instance;
        }
    }

    protected override _ATALLoadedObjInfo<UnityEngine.Sprite> _createLoadedObjInfo(int _mainId, int _subId)
    {
        // The record binds itself to the shared instance, whichever core object created it.
        return new WCGGSpriteLoadedObjInfo(_mainId, _subId);
    }
}
