/*
 * Team unit grid of common actor items with a list of can-not-add styles, each made of a tip text
 * and the objects to show.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

#region WCGGGUIMonoTeamUnitGridItemCanNotAddShow
[Serializable]
public class WCGGGUIMonoTeamUnitGridItemCanNotAddShow{
    // 隐藏样式的提示文本
    public Text canNotAddTip;
    // 需要显示的prefab列表
    public List<GameObject> canNotAddShowList;
}
#endregion

public class WCGGGUIMonoTeamUnitGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonActorItem> {
    // 需要特殊显示的文本
    public List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> canNotAddTextList;
}
