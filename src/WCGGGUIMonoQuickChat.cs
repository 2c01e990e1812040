/*
 * Quick chat window, plus a helper that tints a UI Text by chat type. WCGColorTextWithChatType
 * pairs a Text with a list of type-to-color entries. setContext casts an int to EWCGChatType,
 * applies the color through transColor, then sets the text. The window view holds the chat grid,
 * the input field, shrink and expand buttons, chat type tabs, a voice control and a chat cooldown
 * value.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// Chat type with color.
/// </summary>
[System.Serializable]
public class ChatColorWithType
{
    public EWCGChatType type;
    public Color color;
}

[System.Serializable]
public class WCGColorTextWithChatType
{

    public Text context;
    public List<ChatColorWithType> chatColorWithTypeList;

    /// <summary>
    /// Trans color for content(UI Text).
    /// </summary>
    /// <param name="_colorText">Color text.</param>
    /// <param name="_type">_type.</param>
    public static void transColor(WCGColorTextWithChatType _colorText, EWCGChatType _type)
    {
        // Returns quietly when the helper or its color list is missing, leaving the text color
        // unchanged.
        if (_colorText == null || _colorText.chatColorWithTypeList == null)
        {
            return;
        }
        // Every matching entry is applied in list order, so if a type appears twice the later
        // color is the one left on the text.
        for (int index = 0; index < _colorText.chatColorWithTypeList.Count; index++)
        {
            if (_colorText.chatColorWithTypeList[index].type == _type)
            {
                ALUGUICommon.setUIObjColor(_colorText.context, _colorText.chatColorWithTypeList[index].color);
            }
        }
    }

    /// <summary>
    /// Sets the content.
    /// </summary>
    /// <param name="_colorText">Color text.</param>
    /// <param name="_context">Context.</param>
    /// <param name="_type">Type(EWCGChatType).</param>
    public static void setContext(WCGColorTextWithChatType _colorText, string _context, int _type)
    {
        if (_colorText == null)
        {
            return;
        }
        // Color is applied before text; an int with no matching entry leaves the color as it was.
        transColor(_colorText, (EWCGChatType)_type);
        ALUGUICommon.setLabelTxt(_colorText.context, _context);
    }
}
public class WCGGGUIMonoQuickChat : _AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "battle_quick_chat";
        }
    }

    public WCGGGUIMonoQuickChatGrid quickChatGridMono;
    public EWCGChatType defaultChatType;
    public List<WCGGGUIMonoCommonChatTypeSwitchTabItem> chatTypeList;
    public InputField chatContextInputField;
    public GameObject comfirmBtn;
    public GameObject shrinkBtn;
    public GameObject ExpandBtn;
    public GameObject chgChatTypeBtn;
    public WCGGGUIMonoCommonToggle monoQuickChatMsg;
    public Text chatType;
    public WCGColorTextWithChatType ChatContextWithShrink;
    public WCGColorTextWithChatType typeTextWithShrink;
    public List<GameObject> shrinkShowGoList;
    public List<GameObject> enlargeShowGoList;
    public WCGGGUIMonoCommonVoice voice;
    public float chatCDTime;
}
