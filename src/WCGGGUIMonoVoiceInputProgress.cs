/*
 * Voice-input progress window: slider, countdown and tip texts, volume wave objects, and per-state
 * show data looked up through getShowDataOfState.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoVoiceInputProgress : _AALBasicUIWndMono
{
	/// <summary>
	/// 进度条组件
	/// </summary>
	public Slider sldProgress;
	
	/// <summary>
	/// 倒计时文本
	/// </summary>
	public Text txtCountdown;
	
	/// <summary>
	/// 提示文本
	/// </summary>
	public Text txtTip;
	
	/// <summary>
	/// 3个波浪的list
	/// </summary>
	public List<GameObject> volumeShowList;

	public List<EWCGVoiceInputStateShowData> showDataList;
	static public string assetPath {
		get {
			return "gui/game_gui.unity3d";
		}
	}
	static public string objName {
		get {
			return "win_voice_input_progress";
		}
	}
	/// <summary>
	/// Linear search that skips null entries and returns the first entry whose state matches. It
	/// returns null when the list is missing or nothing matches.
	/// </summary>
	public EWCGVoiceInputStateShowData getShowDataOfState(EWCGVoiceInputUIView state)
	{
		if(null == showDataList)
		{
			return null;
		}
		EWCGVoiceInputStateShowData data = null;
		for(int i = 0, imax = showDataList.Count; i < imax; ++i)
		{
			data = showDataList[i];
			if(null == data)
			{
				continue;
			}
			if(data.state == state)
			{
				return data;
			}
		}
		return null;
	}
}
