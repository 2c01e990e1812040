/*
 * One price entry: an amount text, a currency icon and a click button.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBagPriceItem : _AALBasicUIWndMono
{
    public Text price;
    public Image currencyIcon;
    public GameObject clickBtn;
}
