/// <summary>
/// Table set of WCGEquitableArenaRefObj records, naming the shared refdata bundle path and the
/// 'equitable_arena' object inside it.
/// </summary>
public class WCGSOEquitableArenaRefSet : GarvaFen._TALSOBasicRefSet<WCGEquitableArenaRefObj>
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
            return "equitable_arena";
        }
    }
}
