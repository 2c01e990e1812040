/*
 * Drives a number picker with a floor of 1 and a caller-set maximum, using add-one, subtract-one,
 * max and min buttons. All four buttons go through the Num setter, which clamps the value and
 * broadcasts ON_SELECT_NUM_CHANGE. setSelectNumWnd sets the maximum and the starting value and
 * should be called before any button is used. Hold-to-repeat wiring depends on _m_bIsUseRepeat.
 * When that wiring is active, a long press queues a per-frame task stamped with a serial, and a
 * release or a newer long press bumps the serial so the older task stops.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WCGGGUIWndCommonSelectNum : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonSelectNum> {

	private bool _m_bIsUseRepeat;
	private int _m_iNum;
	/// <summary>
	/// Upper bound for Num, set by setSelectNumWnd and used by the setter's clamp.
	/// </summary>
	public int _m_iMaxNum;
	/// <summary>
	/// Serial shared with queued repeat tasks. Each bump invalidates every task that holds an older
	/// value.
	/// </summary>
	private long _m_lSerialize;
	
	public WCGGGUIWndCommonSelectNum(WCGGGUIMonoCommonSelectNum _wnd) : base(_wnd) {
		
	}

	public int Num {
		get {
			return _m_iNum;
		}
		set {
			// An unchanged value sends no message. Otherwise the value is clamped: with current 3,
			// max 5 and value 7, the setter stores 5 and broadcasts 5.
			if (_m_iNum == value) {

			} else {
				_m_iNum = Mathf.Clamp(value, 1, _m_iMaxNum);
				WinMsg.SendMsg(WinMsgType.ON_SELECT_NUM_CHANGE, _m_iNum);
			}
		}
	}
	
	protected override void _onShowWnd() {
		
	}
	
	protected override void _onHideWnd() {
		
	}
	
	protected override void _onReset() {
		
	}
	
	protected override void _onDiscard() {
		
	}
	
	protected override void _onWndInitDone() {
		if (null == wnd) {
			return;
		}

		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnAddOne,_onClickAddOneButton);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMax, _onClickMaxButton);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnLessOne, _onClickLessOneButton);
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnMin, _onClickMinButton);

		_m_bIsUseRepeat = false;

		if (_m_bIsUseRepeat) {
			GarvaFen.ALUGUICommon.combineBtnLongPress (wnd.btnAddOne, _onLongPressAddOneButton);
			GarvaFen.ALUGUICommon.combineBtnPress (wnd.btnAddOne, _onPressAddOneButton);

			GarvaFen.ALUGUICommon.combineBtnLongPress (wnd.btnLessOne, _onLongPressLessOneButton);
			GarvaFen.ALUGUICommon.combineBtnPress(wnd.btnLessOne, _onPressLessOneButton);
		}

		_m_lSerialize = 0;
	}

	public void setSelectNumWnd(int _maxNum, int _curNum) {
		_m_iMaxNum = _maxNum;
		// Writes the field directly, so this value is neither clamped nor broadcast. The label
		// shows it as given.
		_m_iNum = _curNum;
		GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtAddNum,_m_iNum);
	}

	private void _onClickAddOneButton(GameObject _go) {

		// Stopping at the maximum means a click at the limit sends no message.
		if (_m_iNum == _m_iMaxNum) {
			return; 
		}

		Num = Num + 1;
	}

	private void _onClickMaxButton(GameObject _go) {
		Num = _m_iMaxNum;
	}

	private void _onClickLessOneButton(GameObject _go) {
		
		// The lower bound is fixed at 1.
		if (_m_iNum == 1) {
			return; 
		}

		Num = Num - 1;
	}

	private void _onClickMinButton(GameObject _go) {
		Num = 1;
	}

	private void _onLongPressAddOneButton() {
		// Takes a new serial for the task below, so any earlier repeat task now fails its serial
		// check.
		++ _m_lSerialize;
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIRepeatAddNumMonoTask(_m_lSerialize,this,delegate() {
			_onClickAddOneButton(null);
		}));
	}

	private void _onPressAddOneButton(bool _isDown, PointerEventData _pointerEventData) {
		// Releasing the button bumps the serial, which stops the running repeat task.
		if (_isDown == false) {
			++ _m_lSerialize;
		}
	}

	private void _onLongPressLessOneButton() {
		++ _m_lSerialize;
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIRepeatAddNumMonoTask(_m_lSerialize,this,delegate() {
			_onClickLessOneButton(null);
		}));
	}

	private void _onPressLessOneButton(bool _isDown, PointerEventData _pointerEventData) {
		if (_isDown == false) {
			++ _m_lSerialize;
		}
	}

	/// <summary>
	/// Per-frame repeater. While the window is shown and the serial still matches, it runs the
	/// action and requeues itself for the next frame.
	/// </summary>
	public class WCGGGUIRepeatAddNumMonoTask : GarvaFen._IALBaseMonoTask {
		private long serialize;
		private WCGGGUIWndCommonSelectNum selectNumWnd;
		private System.Action repeatAction;
		public WCGGGUIRepeatAddNumMonoTask(long _serialize, WCGGGUIWndCommonSelectNum _selectNumWnd, System.Action _repeatAction) {
			serialize = _serialize;
			selectNumWnd = _selectNumWnd;
			repeatAction = _repeatAction;
		}

		public void deal() {
			if (null == selectNumWnd || false == selectNumWnd.isShow) {
				return;
			}
			// A mismatch means a release or a newer long press happened, so this task ends without
			// requeueing.
			if (serialize != selectNumWnd._m_lSerialize) {
				return;
			}
			if (null != repeatAction) {
				repeatAction.Invoke();
			}

			// Requeueing each frame runs the action once per frame, so the value climbs by one
			// each frame until it reaches the maximum.
			GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
		}

	}

}
