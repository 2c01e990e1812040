using GarvaFen;

/// <summary>
/// A hold on a loaded game texture.
/// </summary>
public class WCGGTextureResObj : _ATALObjResObj<UnityEngine.Texture>
{
    protected internal WCGGTextureResObj(_ATALLoadedObjInfo<UnityEngine.Texture> _loadedInfo)
        : base(_loadedInfo)
    {
    }

    public override _ATALObjResObj<UnityEngine.Texture> cloneResObj()
    {
        return new WCGGTextureResObj(loadedInfo);
    }
}
