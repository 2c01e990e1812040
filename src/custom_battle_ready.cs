/*
 * Declares the widget holders for the custom battle screens: room list, room create and change,
 * ready screen, password check, mode and grade pickers, opponent rows and position switch. The
 * classes carry no logic and only expose inspector-assigned references for other code to drive.
 * Each window class pairs a static assetPath, one shared bundle path, with its own objName. Small
 * serializable classes let the inspector bind an enum value to a widget or a list of widgets.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Serializable, so Unity can show and save a list of these inside matchTypeMarkList; each entry
/// ties one match type to its marks.
/// </summary>
[System.Serializable]
public class WCGGGUIMonoMatchTypeMark
{
	public EWCGCustomMatchType matchType;
	public List<GameObject> markList;
}

public class WCGGGUIMonoCustomBattleReady: _AALBasicUIWndMono
{
	/// <summary>
	/// Static, so the location can be read before any instance of the window exists.
	/// </summary>
	public static string assetPath{ get { return "gui/game_gui.unity3d"; } }
	public static string objName{ get { return "win_custom_battle_ready"; } }

	public GameObject btnStartReady;//准备按钮
	public GameObject btnCancelReady;//取消准备
	public GameObject btnStartBattleCD;//开始战斗按钮倒计时显示
	public Text txtCDTime;
	public GameObject goReady;//已准备
	public Text txtReadyInfo;//准备人数信息

	public GameObject btnBack;//返回按钮
	public GameObject settingBtn;//设置按钮
	public List<GameObject> isEquiteShow;//固定看谁
	public List<GameObject> isNotEquiteShow;//不固定看谁
	//显示比赛类型
	public List<WCGGGUIMonoMatchTypeMark> matchTypeMarkList;
	//房间号
	public Text text_roomid;
	//地图名字
	public Text text_mapname;
	//地图图标
	public RawImage mapIcon;
	//房主显示的模块
	public List<GameObject> audienceShowList;

	public GameObject btnStartBattle;
	//邀请栏
	public WCGGGUIMonoFriendInviteListBar friendInviteListBar;
}

/// <summary>
/// Referenced by the room list's monoCheckPsw field, and unlike the window classes here it declares
/// no assetPath or objName.
/// </summary>
public class WCGGGUIMonoCustomBattleCheckRoomPassWrod : _AALBasicUIWndMono
{
	public InputField inputPassWord;

	public GameObject btnConfirm;
	public GameObject btnClose;
	public GameObject btnQuit;
}

/// <summary>
/// Declares no members; the base container, typed to WCGGGUIMonoCustomBattleDungeonItem, supplies
/// its behaviour. The create and change windows each hold one.
/// </summary>
public class WCGGGUIMonoCustomBattleDungeonGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleDungeonItem>
{
}

/// <summary>
/// Extends the common select button with lock-state widgets: unlockShow and unlockHide lists, a tip
/// text and two buttons.
/// </summary>
public class WCGGGUIMonoCustomBattleDungeonItem: WCGGGUIMonoCommonSelectButton
{
	public List<GameObject> unlockShow;
	public List<GameObject> unlockHide;
	public Text txtUnlockTip;
	public GameObject btnLockTip;
	public GameObject btnDetail;
}

/// <summary>
/// A grid window with its own bundle location; the join-grade panel holds it through
/// monoJoinGradeGrid.
/// </summary>
public class WCGGGUIMonoCustomBattleJoinGradeGrid: _TALUGUIMonoGridWnd<WCGGGUIMonoCustomBattleJoinGradeItem>
{
	public static string assetPath{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{ return "custom_battle_join_grade_grid"; }
	}
}

public class WCGGGUIMonoCustomBattleJoinGradeItem: _TALUGUIMonoGridItem
{
	public GameObject btnSelect;
	public Text txtContent;
}

/// <summary>
/// A serializable pair that lets the inspector assign one select button to each custom match type
/// in the mode list.
/// </summary>
[System.Serializable]
public class WCGGCustomBattleModeButtonMono{
	public EWCGCustomMatchType type;
	public WCGGGUIMonoCommonSelectButton monoModeSelectButton;
}

public class WCGGGUIMonoCustomBattleModeList : _AALBasicUIWndMono
{
	public GameObject btnClose;
	public GameObject btnQuit;
	public List<WCGGCustomBattleModeButtonMono> monoBattleModeButtonList;
}

/// <summary>
/// Self-camp and enemy-camp lists of opponent widgets, in the same shape as
/// WCGGGUIMonoCustomBattleTwoToTwoOpponens.
/// </summary>
public class WCGGGUIMonoCustomBattleOneToOneOpponens : _TALUGUIMonoGridItem
{
	public List<WCGGGUIMonoCustomBattleOpponent> monoSelfCampList;
	public List<WCGGGUIMonoCustomBattleOpponent> monoEnemyCampList;
}

public class WCGGGUIMonoCustomBattleOpponent : _AALBasicUIWndMono
{
	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	public RawImage gradeIcon;
	public GameObject goHostMark;
}

/// <summary>
/// Tab entry keyed by match type. Its tab type adds an unlock item to the common toggle, and the
/// create and change windows both keep lists of these.
/// </summary>
[System.Serializable]
public class WCGGGUICustomBattleMatchTypeTabMono{
	public EWCGCustomMatchType type;
	public WCGGGUIMonoCustomBattleRoomTab monoTab;
}

/// <summary>
/// Tab entry keyed by room tab type with a plain common toggle, used in the room window's
/// monoTabList.
/// </summary>
[System.Serializable]
public class WCGGCustomBattleRooTabMono{
	public EWCGCustomBattleRoomTab type;
	public WCGGGUIMonoCommonToggle monoTab;
}
public class WCGGGUIMonoCustomBattleRoom: _AALBasicUIWndMono
{
	public static string assetPath
	{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{return "win_custom_battle_room";}
	}
	public GameObject btnReturn;
	public List<WCGGCustomBattleRooTabMono> monoTabList;
}

/// <summary>
/// Shares most fields with the room-create window; it adds btnReturn, btnClose and btnConfirm,
/// where creation has btnCreate instead.
/// </summary>
public class WCGGGUIMonoCustomBattleRoomChange : _AALBasicUIWndMono
{
	public static string assetPath
	{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{return "win_custom_battle_room_change";}
	}
	//退出按钮
	public GameObject btnReturn;
	public GameObject btnClose;

	public List<WCGGGUICustomBattleMatchTypeTabMono> monoTabList;
	public WCGGGUIMonoCustomBattleDungeonGrid monoDungeonGrid;
	public GameObject btnLastGrade;
	public GameObject btnNextGrade;
	public WCGGGUIMonoGradeIcon monoGradeIcon;
	public List<WCGGGUIMonoCommonSwitchTab> monoIsCanObTabList;
	//是否允许观战
	public GameObject btnConfirm;
	public InputField inputPassWord;
	public List<WCGGGUIMonoCommonSwitchTab> monoIsEquiteTabList;
}

public class WCGGGUIMonoCustomBattleRoomCreate : _AALBasicUIWndMono
{
	public static string assetPath{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{ return "win_custom_battle_room_create"; }
	}
	public List<WCGGGUICustomBattleMatchTypeTabMono> monoTabList;
	public WCGGGUIMonoCustomBattleDungeonGrid monoDungeonGrid;
	public InputField inputPassWord;
	public GameObject btnCreate;
	public GameObject btnLastGrade;
	public GameObject btnNextGrade;
	public WCGGGUIMonoGradeIcon monoGradeIcon;
	public List<WCGGGUIMonoCommonSwitchTab> monoIsCanObTabList;
	//是否允许观战
	public List<WCGGGUIMonoCommonSwitchTab> monoIsEquiteTabList;
}

/// <summary>
/// Declares nothing itself; it is the container type behind the room list's monoRoomGrid, typed to
/// WCGGGUIMonoCustomBattleRoomItem rows.
/// </summary>
public class WCGGGUIMonoCustomBattleRoomGrid: _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleRoomItem>
{
}

public class WCGGGUIMonoCustomBattleRoomItem: _TALUGUIMonoGridItem
{
	//房间号
	public Text txtRoomId;
	//dsnhId
	public Text txtHostName;
	//比赛人数
	public List<GameObject> oneToOneMark;
	public List<GameObject> twoTotwoMark;
	public List<GameObject> threeToThreeMark;
	//地图名
	public Text txtMapName;
	//段位图标展示
	public WCGGGUIMonoGradeIcon monoGradeIcon;
	//参赛人数
	public Text txtFightNum;
	//观众人数
	public Text txtObNum;
	//加入按钮
	public GameObject btnJoin;
	//观战按钮
	public GameObject btnAudience;
	//满人标签
	public GameObject goRoomFullMark;
	//上锁标签
	public GameObject goLockMark;
	public List<GameObject> openOBShow;
	public List<GameObject> closeOBShow;
	public List<GameObject> unlockShow;
	public List<GameObject> lockShow;
	public List<GameObject> unlockHide;
	public List<GameObject> openEquiteShow;
	public List<GameObject> closeEquiteShow;
}

/// <summary>
/// Panel combining close and quit buttons with the grade grid declared above.
/// </summary>
public class WCGGGUIMonoCustomBattleRoomJoinGrade: _AALBasicUIWndMono
{
	public GameObject btnClose;
	public GameObject btnQuit;
	public WCGGGUIMonoCustomBattleJoinGradeGrid monoJoinGradeGrid;
}

/// <summary>
/// Top-level room list window; monoBattleModeList and monoCheckPsw are sub-panels held as fields,
/// and neither declares an asset location of its own.
/// </summary>
public class WCGGGUIMonoCustomBattleRoomList : _AALBasicUIWndMono
{
	public static string assetPath{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{ return "win_custom_battle_room_list";}
	}
	//匹配模式选择按钮
	public GameObject btnMatchMode;
	//匹配类型
	public Text txtMatchType;
	//匹配房间网格
	public WCGGGUIMonoCustomBattleRoomGrid monoRoomGrid;
	//房间id输输入框
	public InputField inputField;
	//通过ID加入房间按钮
	public GameObject btnJoinRoomById;
	//快速加入按钮
	public GameObject btnFastJoin;
	//刷新按钮
	public GameObject btnRefresh;
	//创建房间按钮
	public GameObject btnCreateRoom;
	//向左按钮
	public GameObject btnLeft;
	//向右按钮
	public GameObject btnRight;
	//页码
	public Text txtPage;
	//没有搜索到房间的标记
	public GameObject btnNoSearchMark;
	//总共房间数量的显示
	public Text txtRoomNum;
	//模式选择面板
	public WCGGGUIMonoCustomBattleModeList monoBattleModeList;
	//检查密码的面板
	public WCGGGUIMonoCustomBattleCheckRoomPassWrod monoCheckPsw;
}

/// <summary>
/// A common toggle with an unlock item attached, used as the tab type in
/// WCGGGUICustomBattleMatchTypeTabMono.
/// </summary>
public class WCGGGUIMonoCustomBattleRoomTab: WCGGGUIMonoCommonToggle
{
	public WCGGGUIMonoBaseUnlockFuncItem unlockItem;
}

/// <summary>
/// Each match button is a WCGGGUIMonoBaseDungeonItem entry in the inspector-assigned list.
/// </summary>
public class WCGGGUIMonoCustomBattleSelect : _AALBasicUIWndMono
{
	public static string assetPath{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{ return "win_custom_battle_select"; }
	}

	public List<WCGGGUIMonoBaseDungeonItem> matchBtnList;
	public GameObject backBtn;
}

/// <summary>
/// Same fields as WCGGGUIMonoCustomBattleOneToOneOpponens.
/// </summary>
public class WCGGGUIMonoCustomBattleTwoToTwoOpponens : _TALUGUIMonoGridItem
{
	public List<WCGGGUIMonoCustomBattleOpponent> monoSelfCampList;
	public List<WCGGGUIMonoCustomBattleOpponent> monoEnemyCampList;
}

/// <summary>
/// Member card that the switch-position window uses twice, as memberA and memberB.
/// </summary>
public class WCGGGUIMonoCommonTeamMemberItem: _AALBasicUIWndMono
{
	public Text txtTeamName;
	public Text txtName;
	public RawImage icon;
}

public class WCGGGUIMonoCustomBattleSwitchPos: _AALBasicUIWndMono
{
	public static string assetPath{
		get{ return "gui/game_gui.unity3d"; }
	}
	public static string objName{ 
		get{ return "win_custom_battle_switch"; }
	}
	public GameObject btnCancel;
	//取消
	public GameObject btnAgree;
	//同意
	public GameObject btnRefuse;
	//拒绝
	public GameObject goSwitching;
	//对方还没有处理的提示
	public GameObject goSuccess;
	//成功的提示
	public GameObject goFailure;
	//失败的提示

	public WCGGGUIMonoCommonTeamMemberItem memberA;
	public WCGGGUIMonoCommonTeamMemberItem memberB;

	/// <summary>
	/// Public, so a value set in the inspector overrides this default of 2.
	/// </summary>
	public int closeEndViewTimeOut = 2;
}
