/*
 * Table set of WCGSkinPropertyRefObj records, naming the shared refdata bundle path and the
 * 'skin_property' object inside that bundle.
 */
using UnityEngine;

public class WCGSOSkinPropertyRefSet : GarvaFen._TALSOBasicRefSet<WCGSkinPropertyRefObj>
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
            return "skin_property";
        }
    }
}
