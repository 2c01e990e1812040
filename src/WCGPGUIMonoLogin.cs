/*
 * Login window that holds the username and password input fields and the enter, register and back
 * buttons, with a constant static bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoLogin : _AALBasicUIWndMono {
    public InputField userName;
    public InputField passWord;
    public GameObject enterBtn;
    public GameObject registerBtn;
    public GameObject backBtn;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_login"; } }
    #endregion
}
