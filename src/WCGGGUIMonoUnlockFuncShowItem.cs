using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// One entry in the unlock display, holding a function's name and icon.
/// </summary>
public class WCGGGUIMonoUnlockFuncShowItem : _AALBasicUIWndMono
{
	/// <summary>
	/// text显示功能名称
	/// </summary>
	public Text funcName;

	/// <summary>
	/// icon显示功能图标
	/// </summary>
	public RawImage funcIcon;
}
