using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Dungeon entry with separate single and team buttons and a click animator.
/// </summary>
public class WCGGGUIMonoPVPDungeonItem : WCGGGUIMonoBaseDungeonItem
{
	/// <summary>
	/// 单人按钮
	/// </summary>
	public GameObject btn_single;
	/// <summary>
	/// 多人按钮
	/// </summary>
	public GameObject btn_team;
	/// <summary>
	/// btn的buttom animation
	/// </summary>
	public Animator click_anim;
}
