/*
 * Singleton that relays activation and deactivation of a version-up reward window to one stored
 * callback each.
 */
using System;
using UnityEngine;

public class WCGVersionUpRewardMgr: WCGSingleton<WCGVersionUpRewardMgr>
{
    private Action<WCGGGUIMonoVersionUpReward> wndActivatedEvent;
	private Action<WCGGGUIMonoVersionUpReward> wndDisactivatedEvent;

	public void OnWndActivated(WCGGGUIMonoVersionUpReward matchItem)
	{
		// A null window is ignored on activation, whereas OnWndInactivated passes null through to
		// its callback.
		if(null == matchItem)
		{
			return;
		}

		if (null != wndActivatedEvent)
        {
			wndActivatedEvent(matchItem);
		}

	}

	public void OnWndInactivated(WCGGGUIMonoVersionUpReward matchItem)
	{
        if (null != wndDisactivatedEvent)
        {
			wndDisactivatedEvent(matchItem);
		}
	}

	/// <summary>
	/// 设置窗口激活回调
	/// </summary>
	/// <param name="ac"></param>
	public void SetWndActivatedEvent(Action<WCGGGUIMonoVersionUpReward> ac)
	{
		// Null callbacks are ignored, so a callback once set can be replaced but not cleared.
		if(null == ac)
		{
			return;
		}
		// Plain assignment, not +=, so only the latest callback is invoked.
		this.wndActivatedEvent = ac;
	}

	public void SetWndInactivatedEvent(Action<WCGGGUIMonoVersionUpReward> ac)
	{
		if (null == ac)
		{
			return;
		}
		wndDisactivatedEvent = ac;
	}
}
