/*
 * Extends the battle grid item with references for a building slot: the produced-unit image, the
 * replace and quick-build buttons, and an unlock tip.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridBuildingItem : WCGGGUIMonoBattleGridItem {
	public GameObject productArms;
	public Image imgProductArms;
	public GameObject animGo;
	public GameObject btnReplace;
	public Text txtUnlockTip;
	public GameObject quickBuildBtn;
}
