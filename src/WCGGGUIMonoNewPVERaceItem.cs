/*
 * One race entry in the PVE race list. It holds a race id matched to config, progress text, a
 * slider with a point marker, and object lists and masks for the locked, in-progress and
 * all-passed states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGGUIMonoNewPVERaceItem : _AALBasicUIWndMono {

    //点击对应的种族时候的处理入口
    public GameObject clickBtn;

    //种族对应的愿 id，和配置表对应
    public long raceId;

    //关卡数进度[0/30] 对应的文本
    public Text progressText;

    //显示的进度不显示的对象（默认为显示0/30）
    public List<GameObject> progressGO;

    //种族未解锁的的时候的显示
    public List<GameObject> lockGO;

    //追忆中
    public List<GameObject> fightingGO;

    //种族未解锁时的蒙板
    public List<GameObject> lockedBg;

    //种族未解锁时的灰度蒙板
    public List<MaskableGraphic> lockedGrayBg;

    //追忆中时的蒙板
    public List<GameObject> unlockButNotPassAllBg;

    //已通关时的蒙板
    public List<GameObject> passAllBg;

    /// <summary>
    /// Serialized phases, each pairing a float phase value with the objects shown for that phase.
    /// </summary>
    public List<WCGPVEProgressPhase> progressPhase;


    public Slider progressSlider;

    public RectTransform slidePoint;
}

//关卡钥匙的显示阶段
[System.Serializable]
public class WCGPVEProgressPhase
{
    public float phase;

    public List<GameObject> showGo;
}
