/*
 * Common tab carrying the EWCGHeadTab value of the window it loads.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoPlayerDetailsHeadTab : WCGGGUIMonoCommonTab {

    //需要加载的窗口类型
    public EWCGHeadTab tabType;
}
