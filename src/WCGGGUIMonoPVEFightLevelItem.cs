/*
 * One level entry on the fight screen: level text, icon, a confirm button and object lists for the
 * cleared, challengeable and not-unlocked states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPVEFightLevelItem : _AALBasicUIWndMono
{


    public Text levelText;

    //条件达到通关显示的内容
    public List<GameObject> clearanceShowGo;

    //可以挑战显示的东西
    public List<GameObject> chanllengeShowGo;

    //未解锁显示的东西
    public List<GameObject> unlockShowGo;

    //点击了确认之后右下角出现详情面板
    public GameObject comfirmBtn;

    //右边的关卡图标，如果这个不是人物的脚色或者大招的话那么就是关卡的通用图标
    public Image levelIcon;

}
