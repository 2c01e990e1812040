/*
 * Window for an account that is already logged in. It holds a select button with account text, a
 * login button and btnOther, plus a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoLoginedSelect : _AALBasicUIWndMono {
    public GameObject btnSelect;
    public Text txtSelectAcount;
    public GameObject btnLogin;
    public GameObject btnOther;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_logined_select"; } }
    #endregion
}
