/*
 * Voice-input button view holding an active rect and the cdShowList and cdHideList object groups.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoVoiceInput : _AALBasicUIWndMono
{
	/// <summary>
	/// 按钮
	/// </summary>
	public GameObject btnVoiceInput;
	
	public RectTransform activeRect;
	public List<GameObject> cdShowList;
	public List<GameObject> cdHideList;
}
