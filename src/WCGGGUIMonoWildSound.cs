/*
 * Registers its AudioSource with the wild-audio singleton under the chosen type on enable, and
 * unregisters it on disable.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoWildSound : MonoBehaviour
{
	public AudioSource audioSource = null;
	public EWCGWildAudioType wildAudioTpye = EWCGWildAudioType.NORMAL_MUSIC;

	public void OnEnable()
	{
		if(audioSource != null)
		{
			WCGSingleton<WCGGGUIMonoWildAudio>.instance.regAudio(audioSource, wildAudioTpye);
		}
	}
	public void OnDisable()
	{
		if(audioSource != null)
		{
			WCGSingleton<WCGGGUIMonoWildAudio>.instance.unRegAudio(audioSource);
		}
	}
}
