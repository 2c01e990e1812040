/// <summary>
/// Table set of WCGSummonRefObj records, pointing at the shared refdata bundle path and the
/// 'summon' object.
/// </summary>
public class WCGSOSummonRefSet : GarvaFen._TALSOBasicRefSet<WCGSummonRefObj>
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
            return "summon";
        }
    }
}
