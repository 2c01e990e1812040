/*
 * Special notice popup with content text, a close button, timing values, and an animation that can
 * be started and stopped.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBattleSpecialNotice : _AALBasicUIWndMono {

    public float autoCloseDelayTime;
    //单条新闻的时间
    public float singleNoticeTime;

    // 组件
    public Text contentText;
    public GameObject clickCloseBtn;

    // 动画控制器
    public Animation aniController;

    // 动画播放时禁用的组件
    public List<GameObject> stopDisAbleGo;

    public void startAni(){
        if (null != aniController)
            aniController.Play();
    }

    /// <summary>
    /// Disables every object in stopDisAbleGo even when no animation controller is set.
    /// </summary>
    public void stopAni(){
        if (null != aniController)
            aniController.Stop();
        ALUGUICommon.setGameObjEnable(stopDisAbleGo, false);
    }
}
