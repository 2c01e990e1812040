/*
 * Wraps one registered AudioSource with its music type and the volume it had when wrapped, so
 * scaling always starts from that value and a mute through setVolue(0) can be undone by
 * chgVolueScale.
 */
using UnityEngine;

public class WCGBattleWildAudioInfo
{
	public AudioSource audioSource;
	public float refAudioVolue;
	public EWCGWildAudioType wildAudioType;
	public WCGBattleWildAudioInfo(AudioSource _audioSource, EWCGWildAudioType _wildType)
	{
		audioSource = _audioSource;
		// Reads the volume at once, so the source must not be null; regWildAudio checks this
		// first.
		refAudioVolue = _audioSource.volume;
		wildAudioType = _wildType;
	}
	public void chgVolueScale(float _scale)
	{
		if(audioSource != null)
		{
			audioSource.volume = refAudioVolue * _scale;
		}
	}
	public void setVolue(float _volue)
	{
		if(audioSource != null)
		{
			audioSource.volume = _volue;
		}
	}
	public void stop()
	{
		if(audioSource != null)
		{
			audioSource.Stop();
		}
	}
}
