/*
 * Battle special notices, each with its own window, cached by the notice info's makeIndexName.
 * Entering marks the scene inited at once, and windows load lazily on first use. Each
 * WCGGBattleAddNoticeLoadInfo loads its window once and queues callbacks that arrive while
 * loading. Callers can call load or showAddNotice at any point, and the text is applied once the
 * window is ready.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIAddSceneBattleSpecialNotice : _AWCGBasicAdditionUIScene
{
	/// <summary>
	/// Load state for one notice window. Callbacks arriving before, during or after loading all run
	/// exactly once the window is loaded.
	/// </summary>
	public class WCGGBattleAddNoticeLoadInfo
	{
		private WCGBattleSpecialNoticeInfo _m_niNoticeInfo;
		private WCGGGUIWndBattleAddNotice _m_wnd;
        private bool _m_bIsStartLoad;
		private bool _m_bIsDone;
		private System.Action _m_dDoneDelegate;

		public WCGGBattleAddNoticeLoadInfo(WCGBattleSpecialNoticeInfo _info)
		{
			_m_niNoticeInfo = _info;
			_m_wnd = null;
            _m_bIsStartLoad = false;
            _m_bIsDone = false;
			_m_dDoneDelegate = null;
		}

		public bool IsShow { get { return _m_wnd == null ? false : _m_wnd.isShow; } }
		public WCGBattleSpecialNoticeInfo noticeInfo { get { return _m_niNoticeInfo; } }

		/// <summary>
		/// Three states: already done runs the callback now; loading adds it to the pending
		/// delegate; otherwise the window is created and loading starts with this callback pending.
		/// </summary>
		public void load(System.Action _doneDelegate)
		{
			if (_m_bIsDone == true)
			{
				if (_doneDelegate != null)
				{
					_doneDelegate();
				}
				return;
			}

			if (_m_bIsStartLoad == true)
			{
				_m_dDoneDelegate += _doneDelegate;
				return;
			}

			_m_bIsStartLoad = true;
			_m_wnd = new WCGGGUIWndBattleAddNotice(_m_niNoticeInfo.assetPath, _m_niNoticeInfo.wndObjName);
			_m_dDoneDelegate += _doneDelegate;
			_m_wnd.load(_onWndLoaded);
		}

		/// <summary>
		/// The window is shown and its notice then hidden, so a loaded notice starts invisible
		/// until showNotice.
		/// </summary>
		protected void _onWndLoaded()
		{
			_m_bIsDone = true;
			if(_m_wnd != null)
			{
				_m_wnd.showWnd();
				_m_wnd.hideNoticeWnd();
			}
			if (_m_dDoneDelegate != null)
			{
				_m_dDoneDelegate();
			}
			// Cleared after invoking, so later load calls go through the done branch instead of
			// this delegate.
			_m_dDoneDelegate = null;
		}

		public void hideNotice()
		{
			// Both checks are needed: _m_wnd is null before load or after discard, and its wnd can
			// still be null while loading.
			if (_m_wnd == null || null == _m_wnd.wnd)
			{
				return;
			}
			_m_wnd.hideNoticeWnd();
		}

		public void showNotice(string _content)
		{
			if (_m_wnd == null || null == _m_wnd.wnd)
			{
				return;
			}
			_m_wnd.setContent(_content);
			_m_wnd.showNoticeWnd();
		}

		public void discard()
		{
			// Pending callbacks are invoked, not dropped, before the window is released.
			if (_m_dDoneDelegate != null)
			{
				_m_dDoneDelegate();
			}
			_m_dDoneDelegate = null;
			if (_m_wnd != null)
			{
				_m_wnd.discard();
			}
			_m_wnd = null;
		}
	}

	private Dictionary<string, WCGGBattleAddNoticeLoadInfo> _m_dicSpecialNoticeDic;

	public WCGGGUIAddSceneBattleSpecialNotice()
		: base()
	{
		_m_dicSpecialNoticeDic = new Dictionary<string, WCGGBattleAddNoticeLoadInfo>();
	}

	/// <summary>
	/// No window is loaded up front; each notice loads on its first load or showAddNotice.
	/// </summary>
	protected override void _onEnterScene()
	{
		setSceneInited();
	}

	protected override void _onQuitScene()
	{
		foreach (WCGGBattleAddNoticeLoadInfo noticeLoadInfo in _m_dicSpecialNoticeDic.Values)
		{
			if (noticeLoadInfo != null)
			{
				noticeLoadInfo.discard();
			}
		}

		_m_dicSpecialNoticeDic.Clear();
	}


	/// <summary>
	/// Hides every cached notice but keeps their windows loaded.
	/// </summary>
	public void hideAll()
	{
		if (_m_dicSpecialNoticeDic == null)
			return;

		foreach (WCGGBattleAddNoticeLoadInfo nn in _m_dicSpecialNoticeDic.Values)
		{
			if (nn != null)
			{
				nn.hideNotice();
			}
		}
	}

	protected override void _onSceneInited()
	{
	}

	/// <summary>
	/// A null info returns without calling _doneDelegate.
	/// </summary>
	public void load(WCGBattleSpecialNoticeInfo _info, System.Action _doneDelegate)
	{
		if (_info == null)
		{
			return;
		}

		string noticeIndex = _info.makeIndexName();

		if (_m_dicSpecialNoticeDic.ContainsKey(noticeIndex))
		{
			_m_dicSpecialNoticeDic[noticeIndex].load(_doneDelegate);
		}
		else
		{
			WCGGBattleAddNoticeLoadInfo newInfo = new WCGGBattleAddNoticeLoadInfo(_info);
			_m_dicSpecialNoticeDic.Add(noticeIndex, newInfo);
			newInfo.load(_doneDelegate);
		}
	}

	public void showAddNotice(WCGBattleSpecialNoticeInfo _info, string _string)
	{
		if (_info == null)
		{
			return;
		}

		string noticeIndex = _info.makeIndexName();

		if (_m_dicSpecialNoticeDic.ContainsKey(noticeIndex))
		{
			WCGGBattleAddNoticeLoadInfo temp = _m_dicSpecialNoticeDic[noticeIndex];
			if (temp == null)
			{
				return;
			}
			// A notice already showing is hidden first, so it shows again with the new text.
			if (temp.IsShow)
			{
				temp.hideNotice();
			}
			_m_dicSpecialNoticeDic[noticeIndex].load(() => { temp.showNotice(_string); });
		}
		else
		{
			WCGGBattleAddNoticeLoadInfo newInfo = new WCGGBattleAddNoticeLoadInfo(_info);
			_m_dicSpecialNoticeDic.Add(noticeIndex, newInfo);
			newInfo.load(() => { newInfo.showNotice(_string); });
		}
	}

	/// <summary>
	/// A notice of this index that is showing suppresses the call. Otherwise display goes through
	/// WCGShowAddNoticeMonoTask rather than this scene's cache.
	/// </summary>
	public void showSingleNotice(WCGBattleSpecialNoticeInfo _info, string _string)
	{
		if (_info == null)
		{
			return;
		}

		string noticeIndex = _info.makeIndexName();
		if (_m_dicSpecialNoticeDic.ContainsKey(noticeIndex))
		{
			if (_m_dicSpecialNoticeDic[noticeIndex].IsShow)
				return;
		}
		WCGShowAddNoticeMonoTask.dealAction(_info, _string);
	}
}
