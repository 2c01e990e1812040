/*
 * Grid item for one card property: icon, value, name, bonus text, icon button and a can-upgrade
 * marker.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardPropertyItem : _TALUGUIMonoGridItem {
	public Image imgPropIcon;
	public Text txtPropValue;
	public Text txtPropName;
	public Text txtPropPlus;

	public GameObject btnIcon;
    public GameObject canUpgradeMarkGo;
}
