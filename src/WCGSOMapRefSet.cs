/*
 * Ref set for map records, named by the shared refdata bundle path and object 'map'.
 */
using GarvaFen;

public class WCGSOMapRefSet : _TALSOBasicRefSet<WCGMapRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "map"; }
    }
}
