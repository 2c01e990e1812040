/*
 * Holds WCGPlayerResObj rows taken from the "player_res" object, in the same bundle path as the
 * other ref sets.
 */
using GarvaFen;
using UnityEngine;

public class WCGSOPlayerResRefSet : _TALSOBasicRefSet<WCGPlayerResObj>
{
    #region _IALSOBasicRefSet implementation
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "player_res";
        }
    }
    #endregion
}
