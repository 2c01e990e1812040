using System;

/// <summary>
/// 平台精灵Index: a sprite of the platform resources (login and platform windows). The "psprite_"
/// prefix keeps its bundles apart from the game's sprites.
/// </summary>
[Serializable]
public class WCGPSpriteIndex : WCGBasicResIndexInfo
{
    public override string assetPath
    {
        get
        {
            return "sprites/psprite_" + this.mainId + ".unity3d";
        }
    }

    public override string objName
    {
        get
        {
            return "psprite_" + this.mainId + "_" + this.subId;
        }
    }
}
