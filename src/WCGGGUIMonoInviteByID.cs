/*
 * Declares two widget holders: an invite-by-ID dialog, whose static properties give its bundle
 * path and object name, and a selectable tag keyed by an invite type.
 */
using UnityEngine.UI;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoInviteByID : _AALBasicUIWndMono
{
	public static string assetPath
	{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{return "win_player_inveite";}
	}
	public Text IDText; 
	public GameObject btnConfirm;
	public GameObject btnClose;
}

public class WCGGGUIMonoInviteTag : _AALBasicUIWndMono
{
	public EWCGInviteFriendType inviteType;
	public GameObject btnSelect;
	public Toggle tgeSelect;
}
