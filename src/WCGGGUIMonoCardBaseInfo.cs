/*
 * Card base info panel references: two common actor views, name, level with a max-level marker,
 * type, quality, race, location, description and property grid.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardBaseInfo : _AALBasicUIWndMono {
	public WCGGGUIMonoCommonActorItem monoCommonActor;
	public WCGGGUIMonoCommonActorItem monoCommonHero;
	public Text txtName;
	public Text txtLevel;
	public GameObject goLevelMax;
	public Text txtType;
	public Text txtQuality;
	public Text txtRace;
	public Text txtCardInfoLocation;
	public Text txtDesc;
	public WCGGGUIMonoCardPropertyGrid monoPropertyGrid;
}
