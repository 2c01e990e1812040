/*
 * References for the win_pve_chapter window: chapter tabs with a mask that blocks switching
 * mid-animation, two chapter pages, left, middle and right roots used while animating, and reward
 * and level detail panels. The chapter slides use a list of per-direction settings.
 * WCGPVEChapterAnim is serializable, so each direction's animation name, play time and root can be
 * filled in from the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGGUIMonoNewPVEChapter : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_pve_chapter"; } }

    //对应23 章下面的标签
    public List<WCGGGUIMonoNewPVETab> tabList;

    //标签页切换时候的 mask 为了避免在动画或者滑动的过程中切换标签导致的错乱
    public GameObject tabsMask;

    public GameObject backBtn;

    //章节本身
    public WCGGGUIMonoNewPVEChapterPage firstlyPage;
    public WCGGGUIMonoNewPVEChapterPage secondlyPage;

    //新的章节的默认位置
    public Transform chapterDefaultRoot;

    //不同方向的滑动动画列表
    public List<WCGPVEChapterAnim> chapterAnimDataList;

    public WCGGGUIMonoNewPVEChapterPageReward chapterReward;

    //工具方便查看的播放的动画名
    public Animation switchAnim;

    //播放动画时候左中右根节点对象
    public Transform leftRootWhenAnim;
    public Transform middleRootWhenAnim;
    public Transform rightRootWhenAnim;

    //本章右边的谁的相关内容
    public WCGGGUIMonoNewPVELevelDetails levelDetails;

}

//这个章节的滑动动画
[System.Serializable]
public class WCGPVEChapterAnim
{
    //滑动方向
    public EWCGPVEChapterSlide dir;

    //要播放的动画名
    public string animName;

    //动画播放时间
    public float playTime;

    //中间章节的资源根节点路径 16 : ui_action/ui_root/content/left
    public Transform animRoot;
}
