/*
 * A singleton window on the addition layer lists the functions that unlock at a newly reached
 * level. initData stores the level, writes it to a label and schedules _showUnlock after the
 * mono's levelUpShowTime. _showUnlock asks the unlock manager which functions to show, fills the
 * grid with hidden items and plays an animation picked by how many there are. It then starts a
 * nested mono task that reveals the items one by one at the mono's unlockShowTime delays. The grid
 * only exists once _onWndInitDone has run, so initData must follow window init; the close button
 * quits the owning addition scene.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndUnlockFuncShow : _AWCGGGUIBasicWnd<WCGGGUIMonoUnlockFuncShow> {
	/// <summary>
	/// Created eagerly; the instance getter builds a new one if this field is null.
	/// </summary>
	private static WCGGGUIWndUnlockFuncShow _g_instance = new WCGGGUIWndUnlockFuncShow();
	
	private long _m_lTargetLevel;

	private WCGGGUIWndUnlockFuncShowGrid _m_wUnlockShowGrid;

	protected WCGGGUIWndUnlockFuncShow():base(EALUIWndLayer.ADDITION) { }

	public static WCGGGUIWndUnlockFuncShow instance {
		get {
			if (null == _g_instance) {
				_g_instance = new WCGGGUIWndUnlockFuncShow();
			}

			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoUnlockFuncShow.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoUnlockFuncShow.objName;
		}
	}

	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}

	protected override void _onReset() {
		if (null != _m_wUnlockShowGrid) {
			_m_wUnlockShowGrid.resetWnd();
		}
	}

	protected override void _onDiscard() {
		if (null != _m_wUnlockShowGrid) {
			_m_wUnlockShowGrid.discard();
		}

		_m_wUnlockShowGrid = null;
	}

	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}

		if (null != wnd.monoUnlockFuncGrid) {
			// The grid is built only when the mono has one. initData treats a missing grid as
			// nothing to show.
			_m_wUnlockShowGrid = new WCGGGUIWndUnlockFuncShowGrid(wnd.monoUnlockFuncGrid);
			_m_wUnlockShowGrid.showWnd();
		}
		
		ALUGUICommon.combineBtnClick(wnd.btnClose,_onCloseBtnClick);
	}

	private void _onCloseBtnClick(GameObject _go) {
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneUnlockFuncShow>.instance.quitScene();
	}

	public void initData(long _level) {
		// With no grid, the addition scene is quit instead of showing an empty window, and the
		// level is not stored.
		if (null == _m_wUnlockShowGrid) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneUnlockFuncShow>.instance.quitScene();
			return;
		}

		_m_lTargetLevel = _level;

		ALUGUICommon.setLabelTxt(wnd.levelText,_m_lTargetLevel);
		
		// The unlock list is built only after levelUpShowTime has passed, not when initData runs;
		// the window itself is shown right away.
		ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_showUnlock),wnd.levelUpShowTime);
		
		showWnd();
	}

	private void _showUnlock() {
		List<WCGUnlockBaseData> _tList = WCGSingleton<WCGUnlockFuncMgr>.instance.getNeedShowFuncData(_m_lTargetLevel);
		// A null list means no grid items, no animation and no reveal task.
		if (null == _tList) {
			return;
		}
		
		if (null != _m_wUnlockShowGrid) {
			_m_wUnlockShowGrid.initShow(_tList);
		}

		if (null != wnd) {
			if (null != wnd.unlockAnimationShow &&
			    wnd.unlockAnimationShow.Count > 0) {
				// The clip is chosen by count: with 2 functions, unlockAnimationShow[2] plays. The
				// clip list therefore needs more entries than there are functions, or an error is
				// logged and no clip plays.
				if (_tList.Count < wnd.unlockAnimationShow.Count) {
					setAnimationShow(wnd.unlockAnimationShow[_tList.Count]);
				}else {
					Debug.LogError("jolan fresk");
				}
			}

			if (null != wnd.unlockShowTime &&
			    wnd.unlockShowTime.Count > 0) {
				// The reveal task gets the whole delay list and reveals one grid item per entry
				// after the first.
				ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskUnlockFuncShow(this,wnd.unlockShowTime));
			}
		}
	}

	private void setAnimationShow(string _str) {
		if (null == wnd || null == wnd.anim) {
			return;
		}
		
		wnd.anim.Play(_str);
	}

	/// <summary>
	/// Called by the reveal task with a grid item index.
	/// </summary>
	public void setItemShow(int _index) {
		if (null != _m_wUnlockShowGrid) {
			_m_wUnlockShowGrid.setItemShow(_index);
		}
	}

	protected override void _onShowWnd() {
		
	}

	protected override void _onHideWnd() {
		
	}
	
	//--------------------------------------------
	//内部类

	protected class WCGMonoTaskUnlockFuncShow : _IALBaseMonoTask {
		/// <summary>
		/// 时间集合
		/// </summary>
		private List<float> _m_lTimeList;
		
		/// <summary>
		/// 解锁界面wnd
		/// </summary>
		private WCGGGUIWndUnlockFuncShow _m_wUnlockFuncShowWnd;

		/// <summary>
		/// 索引
		/// </summary>
		private int _m_iIndex;
		
		public WCGMonoTaskUnlockFuncShow(WCGGGUIWndUnlockFuncShow _wnd,List<float> _timeList) {
			_m_wUnlockFuncShowWnd = _wnd;
			_m_lTimeList = _timeList;

			// Starting at -1 means the first deal shows nothing and only schedules the step at
			// delay 0.
			_m_iIndex = -1;
		}
		
		/// <summary>
		/// Trace for 3 delays: call 1 moves the index to 0 and reschedules after t[0]. Call 2 shows
		/// item 0 and reschedules after t[1]. Call 3 shows item 1 and reschedules after t[2]. Call
		/// 4 shows item 2 and stops.
		/// </summary>
		public void deal() {
			if (null == _m_lTimeList ||
			    _m_lTimeList.Count <= _m_iIndex) {
				return;
			}

			if (_m_iIndex >= 0) {
				_m_wUnlockFuncShowWnd.setItemShow(_m_iIndex);
			}

			_m_iIndex++;
			
			if (_m_lTimeList.Count <= _m_iIndex) {
				return;
			}

			// The same task object is re-queued. The index it carries is the only state between
			// steps.
			ALMonoTaskMgr.instance.addMonoTask(this,_m_lTimeList[_m_iIndex]);
		}
	}
}
