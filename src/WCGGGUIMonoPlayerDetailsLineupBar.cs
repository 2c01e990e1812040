/*
 * Lineup bar for win_player_info_team_bar. It keeps separate race tab lists and separate actor and
 * hero lineup grids for 1v1 and 3v3, plus a default race id. The 1v1 and 3v3 sets are distinct
 * fields, so a change to one mode's lineup must be wired to its own tab list and grids.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;



public class WCGGGUIMonoPlayerDetailsLineupBar : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_info_team_bar"; } }


    //种族有哪些api
    public long defaulRaceID;
    public List<WCGGGUIMonoPlayerDetailsRaceTab> raceTabList_1_VS_1;
    public List<WCGGGUIMonoPlayerDetailsRaceTab> raceTabList_3_VS_3;

    //1V1 的战灵队伍
    public WCGGGUIMonoTeamLineupGrid _m_wActorGrid_1_VS_1;
    //1V1 的英雄队伍
    public WCGGGUIMonoTeamLineupGrid _m_wHeroGrid_1_VS_1;

    //3V3 的战灵队伍
    public WCGGGUIMonoTeamLineupGrid _m_wActorGrid_3_VS_3;
    //3V3 的英雄队伍
    public WCGGGUIMonoTeamLineupGrid _m_wHeroGrid_3_VS_3;

}
