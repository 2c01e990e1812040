/*
 * Routes casual-match button events between scene objects and whichever code registers handlers.
 * WCGCasualMatchBtnMgr is a singleton that holds one lookup function and three callbacks. Each
 * button resolves its WCGCasualRef through that lookup once, in Start, and forwards clicks with
 * that reference and its direct-enter flag. It also reports becoming active or inactive on the
 * frame after Unity enables or disables it, so the lookup must be registered before a button's
 * Start runs.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGCasualMatchBtnMgr : WCGSingleton<WCGCasualMatchBtnMgr> {

    /// <summary>
    /// Each slot holds a single handler, and a later Set call replaces the earlier one rather than
    /// adding to it.
    /// </summary>
    private System.Func<long, WCGCasualRef> getCasualRefFunc;
	private System.Action<WCGCasualRef, bool> btnClickedEvent;
    private System.Action<WCGGGUIMonoCasualMatchBtn> btnActivatedEvent;
    private System.Action<WCGGGUIMonoCasualMatchBtn> btnInactivatedEvent;

    /// <summary>
    /// Returns null when no lookup has been registered, and a button that starts then keeps a null
    /// casualRef.
    /// </summary>
    public WCGCasualRef getCasualRef(long _casualMatchId) {
        if (null != getCasualRefFunc) {
            return getCasualRefFunc(_casualMatchId);
        }

        return null;
    }

	public void OnBtnClick(WCGCasualRef _casualRef, bool _directEnterMatch){
		if (null != btnClickedEvent) {
			btnClickedEvent (_casualRef, _directEnterMatch);
		}
	}

    public void OnBtnActivated(WCGGGUIMonoCasualMatchBtn matchItem){
        if (null != btnActivatedEvent) {
            btnActivatedEvent(matchItem);
        }
    }

    public void OnBtnInactivated(WCGGGUIMonoCasualMatchBtn matchItem){
        if (null != btnInactivatedEvent) {
            btnInactivatedEvent(matchItem);
        }
    }

    /// <summary>
    /// Null arguments are ignored, so these setters can replace a handler but never clear it; the
    /// three event setters below follow the same rule.
    /// </summary>
    public void SetGetCasualRefFunc(System.Func<long, WCGCasualRef> _func) {
        if (null == _func) {
            return;
        }

        getCasualRefFunc = _func;
    }

	public void SetBtnClickedEvent(System.Action<WCGCasualRef, bool> ac){
		if (null == ac) {
			return;
		}
		btnClickedEvent = ac;
	}

    public void SetBtnActivatedEvent(System.Action<WCGGGUIMonoCasualMatchBtn> ac) {
        if (null == ac) {
            return;
        }

        btnActivatedEvent = ac;
    }

    public void SetBtnInactivatedEvent(System.Action<WCGGGUIMonoCasualMatchBtn> ac) {
        if (null == ac) {
            return;
        }

        btnInactivatedEvent = ac;
    }
}

public class WCGGGUIMonoCasualMatchBtn : _AALBasicUIWndMono {
    /// <summary>
    /// 绑定的CasualMatchId
    /// </summary>
    public long casualMatchId = 0;
	public bool isDirectEnterMatch = false;

	public GameObject matchBtn;

	public GameObject openingTimer;
	public Text openingTimerText;
	public GameObject closingTimer;
	public Text closingTimerText;

	/// <summary>
	/// 看界面所关联的解锁行为的内容
	/// </summary>
	public WCGGGUIMonoBaseUnlockFuncItem unlockBehaviourItem;

    private WCGCasualRef _m_crCasualRef;
    private int _m_iCurOpenDuration = 0;
    private int _m_iCurCloseDuration = 0;

    //表示每帧检查是否显示或消失, 节省不激活时的处理量
    private bool _m_bNeedCheck = false;

    public WCGCasualRef casualRef {
        get {
            return _m_crCasualRef;
        }
    }

    protected void Start() {
        // casualRef is fetched only here, so changing casualMatchId afterwards does not refresh
        // it.
        ALUGUICommon.combineBtnClick(matchBtn, _onClickBtn);

        _m_crCasualRef = WCGSingleton<WCGCasualMatchBtnMgr>.instance.getCasualRef(casualMatchId);
    }

    protected void OnEnable() {
        // Enable and disable only set the flag and queue _check. If both happen within one frame,
        // the first task clears the flag and reports the final activeInHierarchy state, and the
        // second returns, so only one report is made.
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }
    protected void OnDisable() {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    //检查是否开启显示或是否消失
    protected void _check() {
        // null == this uses Unity's overloaded equality, under which a destroyed object counts as
        // null, so a task that runs after destruction reports nothing.
        if (!_m_bNeedCheck || null == this || null == gameObject) {
            return;
        }

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy) {
            WCGSingleton<WCGCasualMatchBtnMgr>.instance.OnBtnActivated(this);
        } else {
            WCGSingleton<WCGCasualMatchBtnMgr>.instance.OnBtnInactivated(this);
        }
    }
	protected void _onClickBtn(GameObject _go){
		WCGSingleton<WCGCasualMatchBtnMgr>.instance.OnBtnClick (casualRef, isDirectEnterMatch);
	}

    public void setOpenDuration(int _duration, System.Func<WCGCasualRef, int, string> _makeOpenTxt) {
        // The label is rebuilt only when the value changes. The stored value starts at 0, so a
        // first call with 0 leaves the label alone, and calls with 5, 5, 4 format it twice. The
        // value is stored even when _makeOpenTxt is null.
        if (_duration == _m_iCurOpenDuration) {
            return;
        }
        _m_iCurOpenDuration = _duration;
        if (null != _makeOpenTxt) {
            ALUGUICommon.setLabelTxt(openingTimerText, _makeOpenTxt(casualRef, _duration));
        }
    }

    public void setCloseDuration(int _duration, System.Func<WCGCasualRef, int, string> _makeOpenTxt)
    {
        // Uses the same rule as setOpenDuration, but tracks its value separately and writes to
        // closingTimerText.
        if (_duration == _m_iCurCloseDuration)
        {
            return;
        }
        _m_iCurCloseDuration = _duration;
        if (null != _makeOpenTxt)
        {
            ALUGUICommon.setLabelTxt(closingTimerText, _makeOpenTxt(casualRef, _duration));
        }
    }
}
