/*
 * PK bar window holding two team grids, with static properties returning its constant asset path
 * and object name.
 */
using GarvaFen;

public class WCGGGUIMonoCustomBattlePKBar : _AALBasicUIWndMono
{
    public WCGGGUIMonoCustomBattleTeamGrid team1;
    public WCGGGUIMonoCustomBattleTeamGrid team2;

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
            return "win_custom_battle_pk_bar";
        }
    }
}
