using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 随机卡牌组队武将item
/// </summary>
public class WCGGGUIMonoRandomCardsGridItem : WCGGGUIMonoCommonItem
{
    //点击事件
    public GameObject btn;
}
