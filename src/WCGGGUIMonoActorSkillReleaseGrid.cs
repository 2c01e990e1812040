/*
 * Holds the references for one unit skill-release control: a drag button, its icon, a cooldown
 * fill image, graphics to gray out, and scales for the selected and released states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;
#pragma warning disable 168

/// <summary>
/// grid, 单位技能释放;
/// </summary>
public class WCGGGUIMonoActorSkillReleaseGrid : _AALBasicUIWndMono
{
    // 按钮
    public GameObject btnDrag;
    // 图标（icon）
    public Image icon;
    // cd图标（icon_cd）
    // (40*41区域特效,动态贴图icon_cd_fill_texture-(40*41).png采用图片消失特效)
    public Image icon_cd_fill;
    // 置灰的组件（图标）
    public List<UnityEngine.UI.MaskableGraphic> grayImgList;
    
    //最大操作生成(选中时)
    public float maxScale;

    //最小操作生成(释放时)
    public float minScale;

    /// <summary>
    /// Same path as the other battle windows here; only objName tells them apart.
    /// </summary>
    public static string assetPath {	get{ return "gui/battle.unity3d"; }} 
    public static string objName {	get{ return "actor_skill_release_grid";}}
}
