/*
 * Shop bar view with a countdown label and a goods grid; several shop bars derive from it.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonShopBar : _AALBasicUIWndMono
{
    public Text countdownTxt;
    public WCGGGUIMonoCommonShopGoodsGrid monoShopGrid;
}
