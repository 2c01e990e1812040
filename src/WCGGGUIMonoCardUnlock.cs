/*
 * Card unlock window: a close button, a title, a body anchor with a sorting order, a card chip
 * item view, an animation with show_card_time, and a card description, plus its static asset path
 * and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardUnlock : _AALBasicUIWndMono
{
	#region close
	public GameObject btnClose;
	#endregion
	#region title
	public Text txtTitle;
	#endregion
	#region show card
	public Transform actorBodyPos;
    public int actor_body_order_in_layer;
    public WCGGGUIMonoCommonItem monoCardChip;
	public Animation anim;
    public float show_card_time;
	public Text txtCardDesc;
	#endregion

	#region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_unlock"; }
    }
	#endregion
}
