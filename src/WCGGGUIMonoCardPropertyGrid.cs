/*
 * Container window whose items are card property entries; it adds no members of its own.
 */
using UnityEngine;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardPropertyGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardPropertyItem> {

}
