/*
 * Grid item for a chosen quick message: remove and fill buttons plus its text.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WCGGGUIMonoSelectedQuickMessageItem : _TALUGUIMonoGridItem
{
	public GameObject btnRemove;
	public GameObject btnFill;
	public Text txtMessage;
}
