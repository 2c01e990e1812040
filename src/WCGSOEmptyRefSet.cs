/// <summary>
/// Set of id-only records that uses its own 'refdata/empty.unity3d' path and an object named
/// 'empty'.
/// </summary>
public class WCGSOEmptyRefSet : GarvaFen._TALSOBasicRefSet<WCGSOEmptyRefObj>
{
    /**
     * @brief 定义资源的路径。
     * */
    public static string assetPath
    {
        get { return "refdata/empty.unity3d"; }
    }

    /**
     * @brief 定义资源内部对象的名称。
     * */
    public static string objName
    {
        get { return "empty"; }
    }
}
