/*
 * Singleton that forwards AudioSource registration and removal to one registered wild-audio
 * control object, and does nothing until one is set.
 */
using UnityEngine;

public class WCGGGUIMonoWildAudio : WCGSingleton<WCGGGUIMonoWildAudio>
{
	_IWCGWildAudioInterface m_toWildAudioControlObj = null;

	public void regTranslateObj(_IWCGWildAudioInterface _obj)
	{
		// Replaces any earlier control object, so later calls reach only the newest one.
		m_toWildAudioControlObj = _obj;
	}

	//注册声音组件
	public void regAudio(AudioSource _audioSource, EWCGWildAudioType _wildType)
	{
		// Sources passed in before a control object is registered are dropped, not queued.
		if(null == _audioSource || null == m_toWildAudioControlObj)
		{
			return;
		}
		if(null != m_toWildAudioControlObj)
		{
			m_toWildAudioControlObj.regAudio(_audioSource, _wildType);
		}
	}

	//去注册组件声音
	public void unRegAudio(AudioSource _audioSource)
	{
		if(null == _audioSource || null == m_toWildAudioControlObj)
		{
			return;
		}
		if(null != m_toWildAudioControlObj)
		{
			m_toWildAudioControlObj.unRegAudio(_audioSource);
		}
	}
}
