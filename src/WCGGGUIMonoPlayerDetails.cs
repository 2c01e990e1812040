/*
 * Shell of the player detail window: a close button, type-tagged tabs, and a top bar and season
 * record bar shared by every tab. It also has a root under which each tab's prefab is placed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;



/// <summary>
/// 主角详情的面板
/// </summary>
public class WCGGGUIMonoPlayerDetails : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_player_detail"; } }

    //关闭按钮
    public GameObject closeBtn;

    //不同类型的Tab
    public List<WCGGGUIMonoPlayerDetailsTab> tabList;

    //经验、头像等（各个界面常驻）
    public WCGGGUIMonoPlayerDetailsTopBar topBar;

    //赛季记录（各个界面常驻）
    public WCGGGUIMonoPlayerDetailsSeasonRecordBar seasonRecordBar;

    //这个是不同标签下的预制体都加载到这个目录下
    public Transform subPrefabRoot;
}
