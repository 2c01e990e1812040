/*
 * Singleton hub between match buttons and the code that handles them. Buttons call OnBtnClick,
 * OnBtnActivated and OnBtnInactivated, and each invokes its one registered handler or does nothing
 * if none is set. Each Set method replaces the earlier handler. A null argument is ignored, so a
 * handler cannot be cleared through these methods.
 */
using System;
using UnityEngine;

public class WCGQualifyingMatchBtnMgr : WCGSingleton<WCGQualifyingMatchBtnMgr>
{
	private Action<EWCGMatchingType, bool> btnClickedEvent = null;
	private Action<WCGGGUIMonoQualifyingMatchBtn> btnActivatedEvent = null;
	private Action<WCGGGUIMonoQualifyingMatchBtn> btnInactivatedEvent = null;
	public void OnBtnClick(EWCGMatchingType _matchingType, bool _directEnterMatch)
	{
		if (null != btnClickedEvent)
		{
			btnClickedEvent(_matchingType, _directEnterMatch);
		}
	}

	public void OnBtnActivated(WCGGGUIMonoQualifyingMatchBtn matchItem)
	{
		if (null != btnActivatedEvent)
		{
			btnActivatedEvent(matchItem);
		}
	}

	public void OnBtnInactivated(WCGGGUIMonoQualifyingMatchBtn matchItem)
	{
		if (null != btnInactivatedEvent)
		{
			btnInactivatedEvent(matchItem);
		}
	}

	public void SetBtnClickedEvent(Action<EWCGMatchingType, bool> ac)
	{
		if (null == ac)
			return;
		btnClickedEvent = ac;
	}

	public void SetBtnActivatedEvent(Action<WCGGGUIMonoQualifyingMatchBtn> ac)
	{
		if (null == ac)
			return;
		btnActivatedEvent = ac;
	}

	public void SetBtnInactivatedEvent(Action<WCGGGUIMonoQualifyingMatchBtn> ac)
	{
		if (null == ac)
			return;
		btnInactivatedEvent = ac;
	}
}
