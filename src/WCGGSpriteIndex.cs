using System;

/// <summary>
/// 游戏精灵Index: a sprite of the game resources.
/// </summary>
[Serializable]
public class WCGGSpriteIndex : WCGBasicResIndexInfo
{
    public override string assetPath
    {
        get
        {
            return "sprites/gsprite_" + this.mainId + ".unity3d";
        }
    }

    public override string objName
    {
        get
        {
            return "gsprite_" + this.mainId + "_" + this.subId;
        }
    }

    /// <summary>
    /// Only the pair 0,0 counts as unset.
    /// </summary>
    public bool enable()
    {
        return !(this.mainId == 0 && this.subId == 0);
    }
}
