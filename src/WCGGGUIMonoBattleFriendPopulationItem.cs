/*
 * Two view types: an item that exposes a parent RectTransform, and a prefab view that holds the
 * total-population text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;



public class WCGGGUIMonoBattleFriendPopulationItem : _AALBasicUIWndMono
{
	public RectTransform rectParent;
}

/**
 * 战斗中的好友人气Item
 **/
public class WCGGGUIMonoBattleFriendPopulationPrefab : _AALBasicUIWndMono
{
    //total population
    public Text populationText;
}
