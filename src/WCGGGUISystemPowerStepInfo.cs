/*
 * Percent range with a display color. isInRange excludes the minimum and includes the maximum, so
 * with 20 and 50 it rejects 20 and accepts 50.
 */
using UnityEngine;
using System;

[Serializable]
public class WCGGGUISystemPowerStepInfo{
    public int stepMinPercent;
    public int stepMaxPercent;
    public Color showColor;

    public bool isInRange(int _percent){
        return _percent <= stepMaxPercent && _percent > stepMinPercent;
    }
}
