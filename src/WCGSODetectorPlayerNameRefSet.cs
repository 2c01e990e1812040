/// <summary>
/// Table set of WCGDetectorPlayerNameRefObj records, naming the shared refdata bundle path and the
/// 'detector_player_name' object inside it.
/// </summary>
public class WCGSODetectorPlayerNameRefSet : GarvaFen._TALSOBasicRefSet<WCGDetectorPlayerNameRefObj>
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
            return "detector_player_name";
        }
    }

}
