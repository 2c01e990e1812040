/*
 * Holds references to widgets for four UI windows, as public fields with empty constructors and no
 * behaviour of their own. Three of the classes also expose static assetPath and objName properties
 * that return fixed strings: the same "gui/game_gui.unity3d" path for each and a different object
 * name per window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoDailyFirstVictory : _AALBasicUIWndMono
{
    public Image imgIcon;
    public Text txtCondition;
    public WCGGGUIMonoTaskRewardGrid monoGrid;
    public GameObject btnClose;
    public GameObject btnGet;
    public List<MonoDailyFirstVictoryStateInfo> goStateShowList;

    public WCGGGUIMonoDailyFirstVictory()
    {
    }

    /// <summary>
    /// Returns a literal on each call; every window class here that has this property returns the
    /// same path, so only objName tells them apart.
    /// </summary>
    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_daily_first_victory"; } }
}

/// <summary>
/// Unlike the windows around it, it declares no assetPath or objName property.
/// </summary>
public class WCGGGUIMonoLoadingTip : _AALBasicUIWndMono
{
    public Text txtTip;
    public Animation wndAnim;
    public float show_time;    //文本展示时间
    public float interval_time; //文本切换时间间隔

    public WCGGGUIMonoLoadingTip()
    {
    }
}

public class WCGGGUIMonoMatchWnd : _AALBasicUIWndMono
{
    public List<WCGGGUIMonoBaseDungeonItem> matchBtnList;
    public GameObject backBtn;

    public WCGGGUIMonoMatchWnd()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "match_wnd"; } }
}

public class WCGGGUIMonoPlayerIcon : _AALBasicUIWndMono
{
    public RawImage imgIcon;
    public RawImage imgIconBgk;
    public Text txtName;
    public Text txtId;
    public GameObject IconBtn;
    public Text txtLevel;
    public Slider sldExp;
    public Animation anim;

    public WCGGGUIMonoPlayerIcon()
    {
    }
}

public class WCGGGUIMonoNotice : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public WCGGGUIMonoNoticeTabGrid monoTabGrid;
    public WCGGGUIMonoNoticeInfo monoNoticeInfo;

    public WCGGGUIMonoNotice()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_notice"; } }
}
