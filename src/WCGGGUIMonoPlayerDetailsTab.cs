/*
 * Common tab tagged with the EPlayerDetailsTabType it stands for.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoPlayerDetailsTab : WCGGGUIMonoCommonTab
{
    //tab中的类型标识
    public EPlayerDetailsTabType tabType;    
}
