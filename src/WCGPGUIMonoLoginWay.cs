/*
 * Login-method window with return, visitor, btnMJAccount and more-ways buttons, with static
 * properties returning a constant bundle path and object name.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoLoginWay : _AALBasicUIWndMono {
    public GameObject btnReturn;
    public GameObject btnVisitor;
    public GameObject btnMJAccount;
    public GameObject btnMoreWay;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_login_way"; } }
    #endregion
}
