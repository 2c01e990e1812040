/*
 * Works like the float lerp task but with integers. Each frame it sends a rounded whole value
 * between start and target, based on elapsed time. It runs the done callback on the frame after
 * the target has been sent. Rounding uses Mathf.RoundToInt on the elapsed-time product, so a value
 * can repeat across frames when the range is small.
 */
using System;
using UnityEngine;
using GarvaFen;

//按时间来插值线性变量
public class WCGMonoTaskLerpValueByTime : _IALBaseMonoTask
{
	private int startNum;
	private int nowNum; 
	private int maxNum;

	private Func<bool> chuckStopFun;
	private Action<int> action;
	private Action onActionDone;

	private float durationTime; 
	private float startTime;
	private float speed;

	private long serialize;
	private Func<long> getOrigSerialize;
	
	public WCGMonoTaskLerpValueByTime(
		Func<bool> _chuckStopFun, long _serialize, 
		int _startNum, int _maxNum, float _durationTime, 
		Action<int> _action, Func<long> _getOrigSerialize, 
		Action _onActionDone = null)
	{
		chuckStopFun = _chuckStopFun;
		serialize = _serialize;

		startNum = _startNum;
		// Below any target, so the first frame always reports a value, even for a target of 0 or less.
		nowNum = int.MinValue;
		maxNum = _maxNum;
		action = _action;

		durationTime = _durationTime;
		// The int difference divided by a float gives a float speed: 0 to 3 over 2 s gives 1.5 per
		// second.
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

		if (nowNum >= maxNum)
		{
			if (onActionDone != null)
				onActionDone();

			return;
		}

		// With that speed, 1 s in gives RoundToInt(1.5) = 2, so 2 is sent.
		nowNum = startNum + Mathf.RoundToInt(speed * (Time.realtimeSinceStartup - startTime));

		// If the target is below the start, the first computed value exceeds it and is clamped.
		// The target is then sent once and the task finishes on the next frame.
		if (nowNum > maxNum)
			nowNum = maxNum;

		if (action != null)
			action(nowNum);

		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
