/*
 * Table set of WCGDefenceTypeRefObj records, naming the shared refdata bundle path and the
 * 'defence_type' object inside it.
 */
using UnityEngine;

public class WCGSODefenceTypeRefSet : GarvaFen._TALSOBasicRefSet<WCGDefenceTypeRefObj>
{
    /**
     * @brief 定义资源的路径。
     * */
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    /**
     * @brief 定义资源内部对象的名称。
     * */
    public static string objName
    {
        get
        {
            return "defence_type";
        }
    }
}
