/*
 * Progress view in the operation bar, holding a progress bar rect, an icon, a time text and a
 * cancel object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 操作栏里的生成处理栏
/// </summary>
public class WCGGGUIMonoOperationProgress : _AALBasicUIWndMono
{
    // 进度条
    public RectTransform progressBar;
    // 图标（icon）
    public Image icon;
    // 时间
    public Text time;
    // 取消
    public GameObject cancel;
    
    public static string assetPath { get { return "gui/battle.unity3d"; } }
    /// <summary>
    /// Same objName as WCGGGUIMonoBlood, which holds a field of this type.
    /// </summary>
    public static string objName { get { return "win_blood"; } }
}
