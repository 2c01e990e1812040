using GarvaFen;

/// <summary>
/// Loader for the tutorial effect group table in the shared refdata bundle.
/// </summary>
public class WCGSOTutorialEffectGroupRefSet : _TALSOBasicRefSet<WCGTutorialEffectGroupRef>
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
            return "tutorial_effect_group";
        }
    }
}
