using UnityEngine;

/// <summary>
/// A game sprite (WCGGSpriteIndex) loaded from the game resources.
/// </summary>
public class WCGGSpriteLoadedObjInfo : _AWCGResIndexLoadedObjInfo<Sprite>
{
    protected internal WCGGSpriteLoadedObjInfo(int _mainId, int _subId)
        : base(new WCGGSpriteIndex { mainId = _mainId, subId = _subId }, WCGGameResCore.instance, WCGGSpriteResCore.instance)
    {
    }

    protected override GarvaFen._ATALObjResObj<Sprite> _createResObj()
    {
        return new WCGGSpriteResObj(this);
    }
}
