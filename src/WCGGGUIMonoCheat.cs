/*
 * Cheat window with close, help and clear buttons, a console log text and a list of command input
 * rows. It also exposes its static asset path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WCGGGUIMonoCheat : _AALBasicUIWndMono {
	#region btn
	public GameObject btnClose;
	public GameObject btnHelp;
	public GameObject btnClear;
	#endregion 
	#region console log
	public Text txtConsoleLog;
	#endregion
	#region input item
	public List<WCGGGUIMonoCheatInputItem> monoInputItemList;
    #endregion

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_cheat"; }
    }
    #endregion
}
