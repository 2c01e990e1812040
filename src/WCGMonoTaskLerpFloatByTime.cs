/*
 * Animates a float from a start to a target over a duration. Each frame it sends the new value to
 * an action, and it runs the done callback once the target is reached. The value is computed from
 * elapsed real time and a fixed speed, not accumulated per frame, and is clamped to the target.
 * The task continues by re-adding itself and stops silently on the stop check or a changed serial.
 */
using System;
using UnityEngine;
using GarvaFen;

//按时间来插值线性变量
public class WCGMonoTaskLerpFloatByTime : _IALBaseMonoTask
{
	private float startNum;
	private float nowNum; 
	private float maxNum;

	private Func<bool> chuckStopFun;
	private Action<float> action;
	private Action onActionDone;

	private float durationTime; 
	private float startTime;
	private float speed;

	private long serialize;
	private Func<long> getOrigSerialize;

	
	public WCGMonoTaskLerpFloatByTime(
		Func<bool> _chuckStopFun, long _serialize, 
		float _startNum, float _maxNum, float _durationTime, 
		Action<float> _action, Func<long> _getOrigSerialize, 
		Action _onActionDone = null)
	{
		chuckStopFun = _chuckStopFun;
		serialize = _serialize;

		startNum = _startNum;
		nowNum = _startNum;
		maxNum = _maxNum;
		action = _action;

		durationTime = _durationTime;
		// Speed is in units per second: going from 0 to 10 over 2 s gives 5.
		speed = (maxNum - startNum) / durationTime;
		startTime = Time.realtimeSinceStartup;

		onActionDone = _onActionDone;

		getOrigSerialize = _getOrigSerialize;
	}

	public long Serialize { get { return serialize; } }

	public void deal()
	{
		if (chuckStopFun())
			return;

		if (getOrigSerialize == null || getOrigSerialize() != serialize)
			return;

		// nowNum starts at startNum, so if startNum is maxNum or more the done callback runs on the first frame
		// with no value sent.
		if (nowNum >= maxNum)
		{
			if (onActionDone != null)
				onActionDone();

			return;
		}

		// Computed from total elapsed time, so uneven frames cause no drift: 1.5 s into that
		// example gives 7.5.
		nowNum = startNum + speed * (Time.realtimeSinceStartup - startTime);

		// Clamping makes the last value sent exactly maxNum; the done callback then runs on the
		// following frame.
		if (nowNum > maxNum)
			nowNum = maxNum;

		if (action != null)
			action(nowNum);

		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
