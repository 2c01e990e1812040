/// <summary>
/// Set of attack type records in the shared refdata bundle, object 'attack_type'.
/// </summary>
public class WCGSOAttackTypeRefSet : GarvaFen._TALSOBasicRefSet<WCGAttackTypeRefObj>
{
    public static string assetPath { get { return "refdata/game_refdata.unity3d"; } }

    public static string objName { get { return "attack_type"; } }
}
