/*
 * Declares the group-color base class with its groupID, and the player detail window with self and
 * enemy team grids, a default color and per-group colors. It also declares the grid, group prefab
 * and item views that the window shows. getColor maps a group and a side to a color and falls back
 * to defaultColor. The item view holds icon, grade, voice, speaker and microphone objects and
 * three per-player data views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;
using System;

//组颜色信息基类
[System.Serializable]
public abstract class WCGBaseGroupColorInfo {
    /// <summary>
    /// The shared key that both this file's color entries and the minimap's group-color entries are
    /// matched on.
    /// </summary>
    public long groupID;
}

//组颜色信息
[System.Serializable]
public class WCGGGUIMonoBattlePlayerDetailGroupColorInfo : WCGBaseGroupColorInfo {
    public Color groupColor;
    public Color enemyColor;
}

//在线玩家详细界面
public class WCGGGUIMonoBattlePlayerDetail : _AALBasicUIWndMono {
    public GameObject closeBtn;
    //我方队伍
    public WCGGGUIMonoBattlePlayerDetailGrid monoTeamGrid_self;
    //敌方队伍
    public WCGGGUIMonoBattlePlayerDetailGrid monoTeamGrid_enemy;

    //默认颜色
    public Color defaultColor;
    //不同组颜色
    public List<WCGGGUIMonoBattlePlayerDetailGroupColorInfo> groupColorList;
    /// <summary>
    /// Returns defaultColor when the list is missing. Otherwise the first non-null entry with a
    /// matching groupID decides, giving groupColor when _self is true and enemyColor when it is
    /// false. With entries for groups 1 and 2, getColor(2, false) gives group 2's enemyColor and
    /// getColor(3, true) falls through to defaultColor.
    /// </summary>
    public Color getColor( long _groupID, bool _self ) {
        if( groupColorList == null ) { return defaultColor; }
        WCGGGUIMonoBattlePlayerDetailGroupColorInfo _info = null;
        for( int i = 0; i < groupColorList.Count; i++ ) {
            _info = groupColorList[i];
            if( _info == null ) { continue; }
            if( _info.groupID == _groupID ) {
                return _self ? _info.groupColor : _info.enemyColor;
            }

        }
        return defaultColor;
    }

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_player_detail";
        }
    }
}

//牌组界面条目
public class WCGGGUIMonoBattlePlayerDetailGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattlePlayerDetailItem> {
}

//牌组界面条目预制件
public class WCGGGUIMonoBattlePlayerDetailGroupPrefab : _AALBasicUIWndMono {
    //玩家名字
    public Text playerNameText;
}

//牌组界面条目
public class WCGGGUIMonoBattlePlayerDetailItem : _AALBasicUIWndMono {
    public RawImage gradesImg;
    //玩家头像
    public WCGGGUIMonoPlayerIcon playerIcon;
    //玩家等级
    public Text gradesText;

    //语音开关
    public GameObject GoEnableVOice;

    //打开扬声器
    public GameObject GoSpeakerOn;
    //关闭扬声器
    public GameObject GoSpeakerOff;
    //打开麦克风
    public GameObject GoMicroOn;
    //关闭麦克风
    public GameObject GoMicroOff;
    //扬声器动画
    public Animation aniOtherSpeakerOn;


    /// <summary>
    /// Per-player data views: battle stats, the hero list and resource data, each declared in its
    /// own file.
    /// </summary>
    public WCGGGUIMonoPlayerBattleDataWnd battleDataGridMono;
    public WCGGGUIMonoPlayerHeroDataGrid heroDataGridMono;
    public WCGGGUIMonoPlayerResourceDataWnd resourceDataGridMono;

    public RectTransform prefabRectParent;
}
