using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Mail button, the object groups for unread and read mail, and the unread count text.
/// </summary>
[Serializable]
public class EmailMonoInfo
{
	/// <summary>
	/// 未读邮件列表
	/// </summary>
	public List<GameObject> unReadMailShowList;

	/// <summary>
	/// 已读显示列表
	/// </summary>
	public List<GameObject> ReadMailShowList;

	/// <summary>
	/// 未读邮件的数量
	/// </summary>
	public Text unReadNumText;

	/// <summary>
	/// 邮箱按钮
	/// </summary>
	public GameObject mailSystemBtn;
}

/// <summary>
/// Top bar of the main screen. It nests the fps and ping sub window and the power and time sub
/// window.
/// </summary>
public class WCGGGUIMonoMainTopBar : _AALBasicUIWndMono
{
	/// <summary>
	/// 资源列表
	/// </summary>
	public List<WCGGGUIMonoResData> monoResList;
    public EmailMonoInfo emailMonoInfo;
	/// <summary>
	/// 好友按钮
	/// </summary>
	public GameObject btnFriend;
	public WCGGGUIMonoCommonRedTip monoFriendRedTip;
	/// <summary>
	/// 帧数与延迟显示子窗口
	/// </summary>
	public WCGGGUIMonoBattleFpsAndPing monoFpsAndPingSubWnd;
	public WCGGGUIMonoBattleSystemPowerAndTime monoSystemPowerAndTimeSubWnd;
	/// <summary>
	/// 客户端时间
	/// </summary>
	public Text txtClientTime;
	public List<WCGGGUIMonoBaseUnlockFuncItem> unlockItemList;
    /// <summary>
    /// 设置按钮
    /// </summary>
	public GameObject settingsBtn;


	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_main_top_bar";
		}
	}
}
