using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An activity panel: the activity (activityId), the state marks of its current step, the parts
/// shown for each step, its time, condition, times left, progress ("processKey" formats current
/// and maximum), rewards and costs, and the reward, go-to and link buttons. A panel placed in some
/// other window's prefab (isCustomItem) reports when it comes into view and leaves it to the custom
/// activity manager, deferred one frame so several toggles give one report; the activity windows
/// wrap their own panels.
/// </summary>
public class WCGGGUIMonoActivityItemWnd : _AALBasicUIWndMono
{
    public long activityId;
    public bool isCustomItem;

    public GameObject getRewardBtn;
    public GameObject goToBtn;
    public List<WCCGGGUIMonoActivityItemURLBtn> urlBtnList;

    public WCGGGUIMonoTaskRewardGrid taskRewardGrid;
    public WCGGGUIMonoCommonPlayerResGrid monoPlayerResCostGrid;

    public List<GameObject> canGetReward;
    public List<GameObject> gotRewardDone;
    public List<GameObject> noComplete;
    public List<GameObject> canNotJoin;

    public Text txtActivityTime;
    public Text txtCurStepConditon;
    public Text txtLeftCanCompleteTimes;

    public List<WCGActivityStepShow> stepShowGoList;
    public List<GameObject> noneShowGoList;

    public Text processText;
    public string processKey = "{0}/{1}";
    public Slider parocessSld;

    private bool _m_bNeedCheck = false;

    void OnEnable()
    {
        if (!isCustomItem)
            return;
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDisable()
    {
        if (!isCustomItem)
            return;
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDestroy()
    {
        if (!isCustomItem)
            return;
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomActivityMgr>.instance.OnWndInactivated(this);
    }

    protected void _check()
    {
        if (!_m_bNeedCheck || null == this || null == gameObject)
            return;

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
            WCGSingleton<WCGCustomActivityMgr>.instance.OnWndActivated(this);
        else
            WCGSingleton<WCGCustomActivityMgr>.instance.OnWndInactivated(this);
    }
}
