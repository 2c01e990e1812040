using GarvaFen;

/// <summary>
/// Loader for the version-up reward table in the shared refdata bundle.
/// </summary>
public class WCGSOVersionUpRewardRefSet : _TALSOBasicRefSet<WCGVersionUpRewardRefObj>
{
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
            return "version_up_reward";
        }
    }
}
