/*
 * Links the general settings row type to the "general" object in the shared bundle. generalId
 * equals the fixed key that every WCGGeneralRefObj reports.
 */
using GarvaFen;

public class WCGSOGeneralRefSet : _TALSOBasicRefSet<WCGGeneralRefObj>
{
    #pragma warning disable 1591
    public const long generalId = 1000;
    #pragma warning restore 1591

    #region _IALSOBasicRefSet implementation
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
            return "general";
        }
    }
    #endregion

}
