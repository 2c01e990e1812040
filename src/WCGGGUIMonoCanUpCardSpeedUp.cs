/*
 * Speed-up window for a card upgrade: a property grid, current and next level texts, countdown
 * text and slider, an item view, a price image and text, a window rect, and speed-up and quit
 * buttons.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCanUpCardSpeedUp : _AALBasicUIWndMono{
    public WCGGGUIMonoCardPropertyGrid monoPropertyGrid;
    public GameObject speedUpBtn;
    public Text curLevelText;
    public Text nextLevelText;
    public Text downTimeText;
    public Slider downTimeSlider;
    public WCGGGUIMonoCommonItem monoItem;
    public Image resImage;
    public Text priceText;

    public RectTransform wndRect;

    public GameObject quitBtn;

     #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }

    public static string objName
    {
        get { return "win_card_on_card_up"; }
    }


    #endregion
}
