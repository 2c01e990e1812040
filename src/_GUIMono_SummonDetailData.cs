/*
 * Serialized rows mapping a position to a rect transform, and a speed-up item id to an animation
 * name.
 */
using UnityEngine;
using System;

[Serializable]
public class WCGGGUISummonDetailPosToLocationInfo
{
    public int pos;
    public RectTransform trans;
}

[Serializable]
public class SummonSpeedUpAnim
{
    public long speedUpItemId;
    public string animName;
}
