/*
 * Shows a guild's grade level, grade name and icon texture in a sub-window, or a translated text
 * with the icon hidden when the parameterless setGuild is called. The texture wrapper is created
 * in _onWndInitDone; a reset releases only its texture, and discard disposes of the wrapper
 * itself.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndGuildIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGuildIcon>
{
    public WCGGGUIWndGuildIcon(WCGGGUIMonoGuildIcon _wnd) : base(_wnd) { }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_wTexIconWnd)
        {
            _m_wTexIconWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wTexIconWnd)
        {
            _m_wTexIconWnd.discard();
        }
        _m_wTexIconWnd = null;
    }

    WCGGuiWndTexture _m_wTexIconWnd;

    protected override void _onWndInitDone()
    {
        if (null == wnd) return;

        if(null != wnd.texIcon)
        {
            _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }

        // Labels start empty until setGuild is called.
        ALUGUICommon.setLabelTxt(wnd.txtGradeName, null);
        ALUGUICommon.setLabelTxt(wnd.txtGradeLvl, null);
    }

    public void setGuild(long _guildId,int _gradeLvl, string _gradeName, long _guildIcon)
    {
        ALUGUICommon.setLabelTxt(wnd.txtGradeLvl, _gradeLvl);
        ALUGUICommon.setLabelTxt(wnd.txtGradeName, _gradeName);

        // An icon id that isn't found returns after the labels are set, leaving the previous
        // texture and its visibility unchanged.
        WCGGuildIconRefObj _guildIconRefObj = WCGSingleton<WCGRefCoreMgr>.instance.guildIconMap.getRef(_guildIcon);
        if (null == _guildIconRefObj)
        {
            return;
        }

        if (null != _m_wTexIconWnd)
        {
            _m_wTexIconWnd.setTexture(_guildIconRefObj.texIcon);
            _m_wTexIconWnd.showWnd();
        }
    }

    public void setGuild()
    {
        // Uses the translated string for this fixed language key as the name and sets the level
        // label to empty.
        ALUGUICommon.setLabelTxt(wnd.txtGradeName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_playre_not_guild"));
        ALUGUICommon.setLabelTxt(wnd.txtGradeLvl, string.Empty);

        if (null != _m_wTexIconWnd)
        {
            _m_wTexIconWnd.hideWnd();
        }
    }
}
