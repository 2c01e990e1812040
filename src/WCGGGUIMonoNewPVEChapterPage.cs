using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

//对应 win_pve_chapter 的 content/left(或者 middle/right) 的代码
public class WCGGGUIMonoNewPVEChapterPage : _AALBasicUIWndMono {

    //章节背景
    public RawImage chapterBg;

    //章节该的关卡图标集合
    public WCGGGUIMonoNewPVEChapterPageGrid levelsGrid;

}
