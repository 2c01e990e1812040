/// <summary>
/// Table set of WCGDetectorCharacterRefObj records, naming the shared refdata bundle path and the
/// 'detector_character' object inside it.
/// </summary>
public class WCGSODetectorCharacterRefSet : GarvaFen._TALSOBasicRefSet<WCGDetectorCharacterRefObj>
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
            return "detector_character";
        }
    }

}
