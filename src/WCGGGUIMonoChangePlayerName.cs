/*
 * Inspector-assigned references for the rename window: close, random and confirm buttons, the name
 * input, texts, an animation, the cost display and a character limit. It holds no logic of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoChangePlayerName : _AALBasicUIWndMono
{
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }

    public static string objName { get { return "win_player_change_name"; } }

    public GameObject closeBtn;
    public Text changeNameText;
    public GameObject randomBtn;
    public Text changeNameTipsText;
    public InputField userName;
    public Animation reNameAnimation;

    public GameObject comfirmBtn;
    public Image currencyImage;
    public Text costCurrencyNum;

    public int nameCharacterLimit;
}
