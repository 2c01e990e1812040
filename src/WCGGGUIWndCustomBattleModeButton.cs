/*
 * A select button for one custom match type: the constructor stores the type and writes its
 * translated name into both the plain and the checked labels, and a click passes the stored type
 * to onClickSelectButton if anyone subscribed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndCustomBattleModeButton : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public EWCGCustomMatchType matchType { get { return _m_eMatchType; } }
    private EWCGCustomMatchType _m_eMatchType;

    public Action<EWCGCustomMatchType> onClickSelectButton;
    //-------------------------------------------------------------------
    public WCGGGUIWndCustomBattleModeButton(WCGGGUIMonoCommonSelectButton _wnd, EWCGCustomMatchType _matchType) : base(_wnd)
    {
        _m_eMatchType = _matchType;
        // The translation key is the prefix followed by the enum name, so a value named X looks up
        // "#*battle_match_type_X".
        string name = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*battle_match_type_" + _matchType.ToString());
        ALUGUICommon.setLabelTxt(wnd.txtTogBg, name);
        ALUGUICommon.setLabelTxt(wnd.txtTogCheckMark, name);
    }
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null != onClickSelectButton)
        {
            onClickSelectButton(_m_eMatchType);
        }
    }
    /// <summary>
    /// Only the stored type changes here; the label text keeps the name written in the constructor.
    /// </summary>
    public void setItem(EWCGCustomMatchType _type)
    {
        _m_eMatchType = _type;
    }
}
