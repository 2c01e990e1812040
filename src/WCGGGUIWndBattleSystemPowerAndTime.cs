using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 电池和时间: shows the device's clock (hours and minutes) and its battery charge; the owner
/// calls UpdateSystemTimeAndPower on its ticks.
/// </summary>
public class WCGGGUIWndBattleSystemPowerAndTime : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSystemPowerAndTime>
{
    public WCGGGUIWndBattleSystemPowerAndTime(WCGGGUIMonoBattleSystemPowerAndTime _wnd) : base(_wnd) { }

    protected override void _onShowWnd()
    {
        UpdateSystemTimeAndPower();
    }

    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }
    protected override void _onWndInitDone() { }

    /// <summary>
    /// A battery level the device does not know (below 0) shows as full.
    /// </summary>
    public void UpdateSystemTimeAndPower()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtTime, DateTime.Now.ToString("HH:mm"));

        float power = SystemInfo.batteryLevel;
        ALUGUICommon.setSliderScale(wnd.imgPower, power < 0 ? 1f : power);
    }
}
