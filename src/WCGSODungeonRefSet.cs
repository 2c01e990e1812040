/*
 * Ref set for dungeon records, named by the shared refdata bundle path and object 'dungeon'.
 */
using GarvaFen;

public class WCGSODungeonRefSet : _TALSOBasicRefSet<WCGDungeonRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "dungeon"; }
    }
}
