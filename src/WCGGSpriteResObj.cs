using GarvaFen;

/// <summary>
/// A hold on a loaded game sprite.
/// </summary>
public class WCGGSpriteResObj : _ATALObjResObj<UnityEngine.Sprite>
{
    protected internal WCGGSpriteResObj(_ATALLoadedObjInfo<UnityEngine.Sprite> _loadedInfo)
        : base(_loadedInfo)
    {
    }

    public override _ATALObjResObj<UnityEngine.Sprite> cloneResObj()
    {
        return new WCGGSpriteResObj(loadedInfo);
    }
}
