/*
 * Window for AI hosting that exposes only the button for leaving it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GarvaFen;
// AI托管界面;
public class WCGGGUIMonoAiHosting : _AALBasicUIWndMono
{
    //退出AI托管按钮;
    public GameObject quiteAIHostingBtn;

    /// <summary>
    /// Static strings, fixed for every instance.
    /// </summary>
    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "win_battle_ai_hosting"; } }
}
