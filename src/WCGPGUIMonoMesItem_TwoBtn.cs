using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box with a left and a right button.
/// </summary>
public class WCGPGUIMonoMesItem_TwoBtn : _AALBasicUIWndMono {
    public Text textLabel;
    public GameObject leftBtn;
    public Text leftBtnTxt;
    public GameObject rightBtn;
    public Text rightBtnTxt;

    #region Native/Static
    public static string assetPath { get { return "gui/plat_gui.unity3d"; } }
    public static string objName { get { return "win_mes_two_btn"; } }
    #endregion
}
