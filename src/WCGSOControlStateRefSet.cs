/*
 * Table set of WCGControlStateRefObj records, naming the shared refdata bundle path and the
 * 'control_state' object inside that bundle.
 */
using UnityEngine;

public class WCGSOControlStateRefSet : GarvaFen._TALSOBasicRefSet<WCGControlStateRefObj> 
{
    // 静态成员。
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
            return "control_state";
        }
    }
}
