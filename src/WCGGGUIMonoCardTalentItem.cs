/*
 * Grid item for one talent: icon, name, description, condition text, condition state text and
 * select button.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardTalentItem : _TALUGUIMonoGridItem {
	public Image imgIcon;
	public Text txtName;
	public Text txtDesc;
	public Text txtCondition;
	public Text txtConditionState; // 条件是否已经满足
	public GameObject btnSelect;
}
