/*
 * References for the win_pve_fight window: return and previous/next chapter buttons, the next
 * chapter's lock object and unlock level text, and the level item list. It also holds the rule
 * button, level detail panel, background, chapter name and description, a story prefab rect and a
 * sorting order for created character bodies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPVEFight : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_pve_fight"; } }

    //左部按钮
    public GameObject returnBtn;
    public GameObject nextChaperBtn;
    public GameObject goNextChaperLock;
    public Text txtNextChaperUnlockLevel;
    public GameObject lastChaperBtn;

    public List<WCGGGUIMonoPVEFightLevelItem> pveLevelItemList;

    //征服规则的按钮脚本
    public WCGGGUIMonoRuleButton monoRuleButton;

    //具体的关卡详情
    public WCGGGUIMonoPVEFightLevelDetail levelDetailMono;

    //战斗场景背景图
    public RawImage bgTexture;
    //章节名字
    public Text PVEChaperNameText;
    public Text pveChatperDesc;

    //剧情
    public RectTransform rectPrefab;

    //创建的人物的图层级别
    public int actor_body_order_in_layer;
}
