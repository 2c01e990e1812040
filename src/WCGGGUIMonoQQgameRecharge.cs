/*
 * Recharge window holding a custom web view for the recharge page and a close button. Static
 * strings give its asset path and object name.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// qq游戏充值
/// </summary>
public class WCGGGUIMonoQQgameRecharge : _AALBasicUIWndMono {
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_game_recharge_web_view"; } }

    //充值页面网页
    public WCGGGUIMonoCustomWebView rechargeWebView;
	
	//关闭按钮
	public GameObject closeBtn;
}
