/*
 * Gift exchange window: a key input field, an exchange button and an animation whose field name
 * ties it to invalid keys.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsGiftKeyBar : _AALBasicUIWndMono {
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_gift_exchange"; } }

    //确定兑换
    public GameObject exchangedBtn;

    //输入域
    public InputField keyInputField;

    public Animation invalidAnim;
}
