/*
 * Grid item for one level node, holding a click button, star objects and a name text. It also has
 * object lists for the locked, cleared, unlocked-but-uncleared and selected states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
//这个是章节某个等级关卡的代码
//一个等级对应一共有四种形态：未解锁、解锁、清除和选中状态
//点击对应的某个等级关卡让右边详情出现，详情板中选择确认了才切换场景
public class WCGGGUIMonoNewPVEChapterPageLevel : _TALUGUIMonoGridItem {

    public GameObject clickBtn;

    public List<GameObject> starGO;

    public Text levelName;
    //清除、解除、清除但是未完成特殊挑战 和 选中状态 等等 点击了确认之后出现详情板
    public List<GameObject> lockGO;
    public List<GameObject> clearanceGO;
    public List<GameObject> unlockButNotClearanceGO;
    public List<GameObject> selectedGO;
}
