/*
 * Singleton overlay on the addition layer that counts down to a deadline in whole seconds of
 * Time.realtimeSinceStartup. Showing the window starts a per-frame task and hiding it discards
 * that task, so ticks happen only while the window is shown. setCountdownTime arms the timer. Each
 * tick recomputes the remaining seconds, then redraws and replays the animation only when that
 * value has changed and is within the show threshold. At zero, the tick stops the timer and calls
 * the quit callback, once per arming.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCountdownTime : _AWCGGGUIBasicWnd<WCGGGUIMonoCountdownTime> {

	private static WCGGGUIWndCountdownTime _g_instance = new WCGGGUIWndCountdownTime();

	private long _m_lCountdownTime;
	private long _m_lShowTime;	
	private long _m_lCurTime;
	private long _m_lLastTime;
	/// <summary>
	/// Starts stopped, so ticks do nothing until setCountdownTime runs.
	/// </summary>
	private bool _m_bIsStop = true;
	private System.Action _m_dQuitCallBack;
	
	private WCGMonoTaskFrameCall _m_ftFrameTask;

	public WCGGGUIWndCountdownTime () : base(GarvaFen.EALUIWndLayer.ADDITION) {

	}

	public static WCGGGUIWndCountdownTime instance {
		get {
			if (null == _g_instance) {
				_g_instance = new WCGGGUIWndCountdownTime();
			}
			return _g_instance;
		}
	}


	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoCountdownTime.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoCountdownTime.objName;
		}
	}

	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}

	protected override void _onDiscard() {
		_m_dQuitCallBack = null;
	}

	protected override void _onHideWnd() {
		_discardUpdateTask ();
	}

	protected override void _onReset() {
		
	}

	protected override void _onShowWnd() {
		_initUpdateTask ();
	}

	protected override void _onWndInitDone() {
		
	}

	private void showCountdownTime(int _time) {
		if (null == wnd) {
			return;
		}
		ALUGUICommon.setLabelTxt (wnd.txtTime, _time);

		if (null != wnd.anim) {
			if (wnd.anim.isPlaying) {
				wnd.anim.Stop();
			}
			wnd.anim.Play();
		}
	} 

	private void _discardUpdateTask() {
		if (null != _m_ftFrameTask) {
			_m_ftFrameTask.discard();
		}
		_m_ftFrameTask = null;
	}

	private void _initUpdateTask() {
		// Discarding first keeps at most one frame task alive across repeated shows.
		_discardUpdateTask();
		_m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask( delegate() {
				_onTimerUpdate();
			});

	}
	
	private void _onTimerUpdate() {
		if (_m_bIsStop) {
			return;
		}

		// For example, a deadline of 100 with realtime 95.7 truncates to 95 and leaves 5.
		_m_lCurTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;

		if (_m_lCurTime <= 0) {
			_m_bIsStop = true;
			if (null != _m_dQuitCallBack) {
				_m_dQuitCallBack();
			}
	
		}else if(_m_lLastTime != _m_lCurTime){
			_m_lLastTime = _m_lCurTime;

			// With a show time of 3, remaining values 5 and 4 are skipped and 3, 2 and 1 are
			// drawn.
			if(_m_lShowTime >= _m_lCurTime){
				showCountdownTime((int)_m_lCurTime);		
			}		
		}		
	}

	/// <summary>
	/// _curTime is an absolute deadline, not a duration. A given callback replaces the previous
	/// one, and is cleared on discard.
	/// </summary>
	public void setCountdownTime(long _curTime, int _showTime, System.Action _quit){
		if (null != _quit) {
			_m_dQuitCallBack = _quit;
		}

		_m_lShowTime = _showTime;
		_m_lCountdownTime = _curTime;
		_m_bIsStop = false;
	}

}
