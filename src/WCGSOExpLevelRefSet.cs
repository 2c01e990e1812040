/*
 * Ref set for player level records, named by the shared refdata bundle path and object 'exp'.
 */
using GarvaFen;

public class WCGSOExpLevelRefSet : _TALSOBasicRefSet<WCGExplevelRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "exp"; }
    }
}
