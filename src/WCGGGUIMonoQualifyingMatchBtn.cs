/*
 * A match entry button that reports its activation and clicks to WCGQualifyingMatchBtnMgr and
 * shows open and close countdown texts. Enable and disable queue a next-frame _check that reports
 * active or inactive from activeInHierarchy, and destruction reports inactive at once. Clicks
 * forward matchType and isDirectEnterMatch. The set methods rewrite a timer label only when the
 * duration changes.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoQualifyingMatchBtn : _AALBasicUIWndMono
{
	public EWCGMatchingType matchType;

	public bool isDirectEnterMatch;
	public GameObject matchBtn;
	public GameObject openingTimer;
	public Text openingTimerText;
	public GameObject closingTimer;
	public Text closingTimerText;
	public WCGGGUIMonoBaseUnlockFuncItem unlockBehaviourItem;

	/// <summary>
	/// These hold the last durations passed in and start at 0, so a first call with 0 writes no
	/// text.
	/// </summary>
	int _m_iCurOpenDuration = 0;
	int _m_iCurCloseDuration = 0;

	//通过这个来判断是否需要去做enable状态转化，避免一些异常（每时每刻不去Check一下，但也不用太频繁）
	private bool _m_bNeedCheck = false;

	void Start()
	{
		ALUGUICommon.combineBtnClick(matchBtn, _onClickBtn);
	}

	void OnEnable()
	{
		_m_bNeedCheck = true;
		ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
	}

	void OnDisable()
	{
		_m_bNeedCheck = true;
		ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
	}

	void OnDestroy()
	{
		_m_bNeedCheck = false;
		WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.OnBtnInactivated(this);
	}

	protected void _check()
	{
		if (!_m_bNeedCheck || null == this || null == gameObject)
			return;

		// Cleared before reporting, so a second task queued in the same frame does nothing.
		_m_bNeedCheck = false;

		if (gameObject.activeInHierarchy)
			WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.OnBtnActivated(this);
		else
			WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.OnBtnInactivated(this);
	}

	protected void _onClickBtn(GameObject _go)
	{
		WCGSingleton<WCGQualifyingMatchBtnMgr>.instance.OnBtnClick(matchType, isDirectEnterMatch);
	}

	public void setOpenDuration(int _duration, Func<EWCGMatchingType, int, string> _makeOpenTxt)
	{
		if (_duration == _m_iCurOpenDuration)
			return;

		// The duration is stored even when _makeOpenTxt is null. A later call with the same value
		// and a formatter therefore returns early and leaves the label unchanged.
		_m_iCurOpenDuration = _duration;
		if (null != _makeOpenTxt)
			ALUGUICommon.setLabelTxt(openingTimerText, _makeOpenTxt(matchType, _duration));
	}

	public void setCloseDuration(int _duration, Func<EWCGMatchingType, int, string> _makeOpenTxt)
	{

		if (_duration == _m_iCurCloseDuration)
			return;

		// Same rule as setOpenDuration, but this writes closingTimerText.
		_m_iCurCloseDuration = _duration;
		if (null != _makeOpenTxt)
			ALUGUICommon.setLabelTxt(closingTimerText, _makeOpenTxt(matchType, _duration));
	}
}
