/*
 * In-battle menu view. It holds continue, exit, resync and surrender buttons, a disabled-surrender
 * button, a surrender countdown text, and a pair of buttons to show or hide voice.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBattleMenu : _AALBasicUIWndMono
{
    //继续游戏按钮
    public GameObject continueBattleBtn;
    //退出游戏按钮
    public GameObject exitBattleBtn;
    //重新同步游戏
    public GameObject reSyncBattleBtn;
    //投降按钮
    public GameObject surrenderBtn;
    //禁用投降按钮
    public GameObject isDisableSurrenderBtn;
    //投降倒计时
    public Text surrenderCDTimeTxt;
    // 战场中打开语音按钮;
    public GameObject btnShowVoiceOpen;
    // 战场中关闭语音按钮;
    public GameObject btnHideVoiceOpen;


    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_menu"; } }
}
