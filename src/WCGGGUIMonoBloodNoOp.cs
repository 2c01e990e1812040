/*
 * Three serializable type-to-view pairs: resource tip, blood bar and special hurt tip. Also a
 * battle window that holds a list of each pair, each list next to a Transform root, plus single
 * clock, timeline and skill-release tip views with their own roots. There are no methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 获得资源, 造成伤害等的提示的类型;
/// </summary>
[System.Serializable]
public class WCGGGUIMonoResTipUI {
    // 资源掉落
    public EWCGResourceTipType tip_type; 
    /// <summary>
    /// Resource-tip view paired with the tip_type above.
    /// </summary>
    public WCGGGUIMonoResourceTipInfo resTipObj;
}

/// <summary>
/// 战斗血条的类型;
/// </summary>
[System.Serializable]
public class WCGGGUIMonoBloodBarUI {
    /// <summary>
    /// Pairs a blood-bar type with its bar view.
    /// </summary>
    public EWCGBloodBarType bar_type; 
    public WCGGGUIMonoBloodBar monoBloodBar;
}

/// <summary>
/// 特殊伤害提示
/// </summary>
[System.Serializable]
public class WCGGGUIMonoSpecialHurtTipUI {
    // 资源掉落
    public EWCGSpecialHurtTipType tip_type; 
    /// <summary>
    /// Same shape as WCGGGUIMonoResTipUI, but keyed by special hurt type.
    /// </summary>
    public WCGGGUIMonoSpecialHurtTipInfo resTipObj;
}

/// <summary>
/// 战斗中所有的血条,无操作栏;
/// </summary>
public class WCGGGUIMonoBloodNoOp :  _AALBasicUIWndMono {
    //战斗界面UI血条的各种类型的数组;
    public List<WCGGGUIMonoBloodBarUI> monoBloodBarList;
    /// <summary>
    /// Each list or single view in this class is followed by its own root Transform.
    /// </summary>
    public Transform bloodUIRoot;

    //各种资源掉落Tip的数组;
    public List<WCGGGUIMonoResTipUI> res_tip_obj_List;
    public Transform resTipUIRoot;
    //各种特殊伤害UI
    public List<WCGGGUIMonoSpecialHurtTipUI> specialHurt_tip_obj_List;
    public Transform hurtTipUIRoot;
    //秒针的倒计时;
    public WCGGGUIMonoClockTipUI clock_tip_ui;
    public Transform clockTipUIRoot;
    //时间轴提示;
    public WCGGGUIMonoTimeLineTipUI time_line_tip;
    public Transform timelineTipUIRoot;

    //技能释放提示
    public WCGGGUIMonoSkillReleaseTipUI skill_release_tip_UI;
    public UnityEngine.Transform skillReleaseTipUIRoot;

    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_blood_noop"; } }
}
