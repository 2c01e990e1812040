using UnityEngine;

/// <summary>
/// A game texture (WCGGTextureIndex) loaded from the game resources.
/// </summary>
public class WCGGTextureLoadedObjInfo : _AWCGResIndexLoadedObjInfo<Texture>
{
    protected internal WCGGTextureLoadedObjInfo(int _mainId, int _subId)
        : base(new WCGGTextureIndex { mainId = _mainId, subId = _subId }, WCGGameResCore.instance, WCGGTextureResCore.instance)
    {
    }

    protected override GarvaFen._ATALObjResObj<Texture> _createResObj()
    {
        return new WCGGTextureResObj(this);
    }
}
