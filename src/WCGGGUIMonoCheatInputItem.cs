using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// One cheat command row: an input field and a send button.
/// </summary>
public class WCGGGUIMonoCheatInputItem : _AALBasicUIWndMono {
	public InputField inputCommond;
	public UnityEngine.GameObject btnSend;
}
