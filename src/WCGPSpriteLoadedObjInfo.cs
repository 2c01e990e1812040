using UnityEngine;

/// <summary>
/// A platform sprite (WCGPSpriteIndex) loaded from the platform resources.
/// </summary>
public class WCGPSpriteLoadedObjInfo : _AWCGResIndexLoadedObjInfo<Sprite>
{
    protected internal WCGPSpriteLoadedObjInfo(int _mainId, int _subId)
        : base(new WCGPSpriteIndex { mainId = _mainId, subId = _subId }, WCGPlatResCore.instance, WCGPSpriteResCore.instance)
    {
    }

    protected override GarvaFen._ATALObjResObj<Sprite> _createResObj()
    {
        return new WCGPSpriteResObj(this);
    }
}
