/*
 * Selectable entry with an item icon, a select button, and selected, hero and item objects.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagSelectItemGridItem : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonItem monoItem;
    public GameObject btnSelect;
    public GameObject goSelected;
    public GameObject goHero;
    public GameObject goItem;
}
