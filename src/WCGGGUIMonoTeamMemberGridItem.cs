using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队伍GridItem
/// </summary>
public class WCGGGUIMonoTeamMemberGridItem : _TALUGUIMonoGridItem
{
    /// <summary>
    /// 组队信息;
    /// </summary>
    public WCGGGUIMonoTeamMemberItem teamMemberItem;
    //改变自选阵容后要还原样子的；
    public System.Collections.Generic.List<UnityEngine.GameObject> onchgLineUpShowList;
}
