/*
 * A serializable pairing of an operation-grid type with its grid view. Also the blood window,
 * which holds a list of those pairs plus the building-creation bar, the progress bar and the
 * skill-release grid, each with a parent rect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 操作栏UI的类型;
/// </summary>
[System.Serializable]
public class WCGGGUIMonoOperationGridUI
{
    /// <summary>
    /// One entry per grid type; nothing in this class stops duplicate types in the list.
    /// </summary>
    public EWCGOperationGridType operation_grid_type;
    public WCGGGUIMonoActorOperationGrid operation_grid_mono;
}

/// <summary>
/// 战斗血条/建筑生成操作栏/单位操作信息;
/// </summary>
public class WCGGGUIMonoBlood : _AALBasicUIWndMono
{
    //各种操作栏UI列表;
    public List<WCGGGUIMonoOperationGridUI> operation_grid_ui_list;
    //各种操作栏UI列表的父节点;
    public RectTransform operationGridParentGo;
    //操作栏里的建筑创建操作栏;
    public WCGGGUIMonoCreateBuildingOpBar create_building_op_bar;
    //引导栏;
    public WCGGGUIMonoOperationProgress operation_progress;
    public RectTransform operationProgressParentGo;
    //技能释放
    public WCGGGUIMonoActorSkillReleaseGrid skillReleaseGridMono;
    public RectTransform skillReleaseGridGo;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_blood"; } }
}
