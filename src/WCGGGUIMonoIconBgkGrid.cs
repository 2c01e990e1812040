using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 战灵背景图
public class WCGGGUIMonoIconBgkGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCommonHeadIconItem> {
}
