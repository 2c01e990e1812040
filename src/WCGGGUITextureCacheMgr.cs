using GarvaFen;

/// <summary>
/// 游戏UI贴图缓存: the delayed textures of the game windows, read from the game resources at the
/// path of a game texture index (WCGGTextureIndex) of the same main and sub id.
/// </summary>
public class WCGGGUITextureCacheMgr : _AALUITextureCacheMgr
{
    private static WCGGGUITextureCacheMgr _g_instance = new WCGGGUITextureCacheMgr();
    public static WCGGGUITextureCacheMgr instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUITextureCacheMgr();
            }
            return _g_instance;
        }
    }

    protected WCGGGUITextureCacheMgr() { }

    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override string _getAssetPath(int _mainId, int _subId)
    {
        return WCGGTextureIndex.getAssetPath(_mainId);
    }

    protected override string _getObjName(int _mainId, int _subId)
    {
        return WCGGTextureIndex.getObjName(_mainId, _subId);
    }
}
