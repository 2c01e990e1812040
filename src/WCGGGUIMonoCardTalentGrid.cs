/*
 * Container window whose items are card talent entries; it adds no members of its own.
 */
using UnityEngine;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardTalentGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardTalentItem> {

}
