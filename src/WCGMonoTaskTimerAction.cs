/*
 * Runs an action repeatedly on a timer. makeFrameTask registers the task without a delay, and each
 * deal runs the action and then registers the task again with _m_fDuration as the delay. This
 * repeats until discard clears the flag and the action.
 */
using System;
using UnityEngine;

public class WCGMonoTaskTimerAction: GarvaFen._IALBaseMonoTask
{
	System.Action _m_dAction;
	//注意 是一次的Duration  暂无多次（没有需求）
	float _m_fDuration;
	bool _m_bIsEnable;
	
	public WCGMonoTaskTimerAction(System.Action _action, float _duaration) {
		_m_dAction   = _action;
		_m_fDuration = _duaration;
		_m_bIsEnable = true;
	}
	
	public static WCGMonoTaskTimerAction makeFrameTask(System.Action _action, float _duaration) {
		
		// A null action gives null, and nothing is registered.
		if (_action == null) {
			return null;
		}
		
		var ret = new WCGMonoTaskTimerAction(_action, _duaration);
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(ret);
		return ret;
	}
	
	public void discard ()
	{
		_m_bIsEnable = false;
		_m_fDuration = 0f;
		_m_dAction   = null;
	}
	
	public void deal()
	{		
		if (false == _m_bIsEnable) {
			return;
		}
		if (_m_dAction != null) {
			_m_dAction();
		}
		
		 // Re-registering after every run is what makes the timer repeat; once discarded, deal
		 // returns early and the task is not registered again.
		 GarvaFen.ALMonoTaskMgr.instance.addMonoTask(this, _m_fDuration);
	}
}
