/*
 * Container window whose child items are battle grid hero slots; it adds no members of its own.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleHeroGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleGridHeroItem> {

}
