/// <summary>
/// Set of added reward records in the shared refdata bundle, object 'added_reward'.
/// </summary>
public class WCGSOAddedRewardRefSet : GarvaFen._TALSOBasicRefSet<WCGAddedRewardRefObj>
{
    public static string assetPath { get { return "refdata/game_refdata.unity3d"; } }

    public static string objName { get { return "added_reward"; } }
}
