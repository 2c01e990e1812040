/*
 * Audience window holding an audience button and two grids, a custom battle audience grid and an
 * out-audience grid. Static properties return its constant asset path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCustomAudienceShow : _AALBasicUIWndMono
{
    public GameObject audienceBtn;
    public WCGGGUIMonoCustomBattleAudienceGrid customBattleAudienceGrid;
    public WCGGGUIMonoCustomBattleOutAudienceGrid outCustomBattleAudienceGrid;

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_custom_battle_audience";
        }
    }
}
