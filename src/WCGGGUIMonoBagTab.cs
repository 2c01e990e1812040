/*
 * Bag tab for one EWCGBagItemType, with a button, a red tip, and normal and highlight objects.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBagTab : _AALBasicUIWndMono
{
    public EWCGBagItemType classif;
    public GameObject btn;
    public WCGGGUIMonoCommonRedTip redTip;
    public GameObject normal;
    public GameObject highlight;
}
