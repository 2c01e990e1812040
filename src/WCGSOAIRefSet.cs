/*
 * Ref set for AI records, named by the shared refdata bundle path and object 'ai'.
 */
using GarvaFen;

public class WCGSOAIRefSet : _TALSOBasicRefSet<WCGAIRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "ai"; }
    }
}
