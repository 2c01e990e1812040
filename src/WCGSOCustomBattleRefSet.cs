/*
 * Ref set for custom battle records, named by the shared refdata bundle path and object
 * 'custombattle'.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;

public class WCGSOCustomBattleRefSet : _TALSOBasicRefSet<WCGCustomBattleRefObj>
{

    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "custombattle"; }
    }
}
