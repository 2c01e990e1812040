/*
 * Head settings window: a close button, tabs typed by EWCGHeadTab and a root for each tab's
 * prefab. It also keeps a direct reference to the head change panel.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 玩家头像界面
/// </summary>
public class WCGGGUIMonoPlayerDetailsHead : _AALBasicUIWndMono {
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_details_head"; } }


    public WCGGGUIMonoPlayerDetailsChangeHead changeHeadMono;

    //关闭按钮
    public GameObject closeBtn;

    //修改头像和修改背景图的Tab
    public List<WCGGGUIMonoPlayerDetailsHeadTab> tabList;
   
    //这个是不同标签下的预制体都加载到这个目录下
    public Transform subPrefabRoot;
}
