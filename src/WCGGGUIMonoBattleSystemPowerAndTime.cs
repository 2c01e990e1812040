using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// The device's clock (txtTime) and battery charge (imgPower filled to the charge).
/// </summary>
public class WCGGGUIMonoBattleSystemPowerAndTime : _AALBasicUIWndMono
{
    public Text txtTime;
    public Image imgPower;
}
