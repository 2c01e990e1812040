/*
 * Window holding only a reference to the card skin grid.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoCardSkin : _AALBasicUIWndMono
{
	public WCGGGUIMonoCardSkinGrid monoSkinGrid;
}
