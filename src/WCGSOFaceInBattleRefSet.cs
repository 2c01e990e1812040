/// <summary>
/// Table set of WCGFaceInBattleRefObj records, naming the shared refdata bundle path and the
/// 'face_in_battle' object inside it.
/// </summary>
public class WCGSOFaceInBattleRefSet : GarvaFen._TALSOBasicRefSet<WCGFaceInBattleRefObj>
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
            return "face_in_battle";
        }
    }
}
