/*
 * Plays an audio clip repeatedly while a condition holds, re-adding itself to the mono task
 * manager each frame. Once the condition returns false or is missing, the task is not re-added and
 * ends. Time comes from unscaled delta time, so time scale does not affect the repeat rate.
 */
using System;
using UnityEngine;
using GarvaFen;

//战斗播放音效
public class WCGMonoTaskBattleCyclePlayAudio : _IALBaseMonoTask
{
	private long _m_lAudioResId;
	//audio播放时间
	private float _m_fAudioDuration;
	private Func<bool> _m_funcCheckGoOn;
	//cd
	private float _m_fCD;

	public WCGMonoTaskBattleCyclePlayAudio(long _resId, float _duration, Func<bool> _funcCheckGoOn)
	{
		this._m_lAudioResId = _resId;
		this._m_fAudioDuration = _duration;
		this._m_funcCheckGoOn = _funcCheckGoOn;
		// Starting the counter at the full duration makes the clip play on the first frame that
		// adds any time.
		this._m_fCD = this._m_fAudioDuration;
	}

	public void deal()
	{
		if (_m_funcCheckGoOn == null)
			return;
		if (!_m_funcCheckGoOn()) {
			return;
		}
        this._m_fCD += Time.unscaledDeltaTime;
		if (this._m_fCD > this._m_fAudioDuration)
		{
			// Subtracting keeps the overshoot: with a 2 s duration and the counter at 2.1, it
			// becomes 0.1, so the next play comes after about 1.9 s more.
			this._m_fCD -= this._m_fAudioDuration;
			WCGBattlePlayAudioMgr.instance.playClip(this._m_lAudioResId);
		}

		ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
