using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
#pragma warning disable 168
#pragma warning disable 219
/// <summary>
/// 共鸣卡牌组队选择武将WCGGGUIMonoTeamLineupGridItem
/// </summary>
public class WCGGGUIMonoTeamLineupGridItem : _TALUGUIMonoGridItem
{
    /// <summary>
    /// 武将头像
    /// </summary>
    public RawImage icon;
    /// <summary>
    /// 品质
    /// </summary>
    public Image quality;
    /// <summary>
    /// 卡牌等级
    /// </summary>
    public Text txtCardLevel;
}
