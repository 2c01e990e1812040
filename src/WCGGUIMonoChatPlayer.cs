/*
 * Chat player window: player, grade and guild icons, and buttons to look up, apply as friend,
 * shield and report. It also holds objects for already-applied, already-friend and report cooldown
 * states and a quit mask, plus its static asset path and object name.
 */
using GarvaFen;
using UnityEngine;

public class WCGGUIMonoChatPlayer : _AALBasicUIWndMono
{
    public WCGGGUIMonoPlayerIcon _m_monoPlayerIcon;
    public WCGGGUIMonoGradeIcon _m_monoGradeIcon;
    public WCGGGUIMonoGuildIcon _m_monoGuildIcon;


    public GameObject btnLookPlayer;
    public GameObject btnApplyFriend;
    public GameObject btnIsApplyed;
    public GameObject btnIsFriend;
    public GameObject btnShieldPlayer;
    public GameObject btnReportPlayer;
    public GameObject btnReportPlayerCD;
    public GameObject btnQuitMask;

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_chat_player"; }
    }
    #endregion
}
