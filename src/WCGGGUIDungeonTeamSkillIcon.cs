/*
 * Shows one team skill as a clickable icon with a name. setDungeonTeamSkillIcon stores the skill
 * and hides the button when given null. Otherwise it loads the skill's texture into the sprite
 * wrapper and sets the translated name. The sprite wrapper is built in _onWndInitDone only when
 * the mono has an icon, so without it setting a skill logs an error and skips the icon. A click
 * passes the stored skill to onClickSelectButton.
 */
using GarvaFen;
using System;
using UnityEngine;

public class WCGGGUIDungeonTeamSkillIcon : _ATWCGGGUIWndCommonClickButton<WCGGGUIMonoCommonClickButton>
{
    /// <summary>
    /// Kept so a click can report which skill this icon shows; it is null after a null set.
    /// </summary>
    private WCGTeamSkillRefObj _m_tsrTeamSkill;
    private WCGGuiWndSprite _m_wIconWnd;

    public Action<WCGTeamSkillRefObj> onClickSelectButton;

    public WCGGGUIDungeonTeamSkillIcon(WCGGGUIMonoCommonClickButton _wnd) :base(_wnd){}

    protected override void _onReset()
    {
        if(this._m_wIconWnd != null)
        {
            // Releases only the loaded texture and keeps the wrapper for the next set, whereas
            // _onDiscard destroys the wrapper.
            this._m_wIconWnd.discardTexture();
        }
    }
    protected override void _onDiscard()
    {
        if (this._m_wIconWnd != null)
        {
            this._m_wIconWnd.discard();
        }
        this._m_wIconWnd = null;
        // Dropping the listener means the discarded icon holds no reference to its owner.
        this.onClickSelectButton = null;
       
        
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        if(this.wnd.icon != null)
        {
            this._m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }
    }

    /// <summary>
    /// Replaces the base handler, so the base clickDelegate is not called for this button.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go)
    {
        if(null != onClickSelectButton)
            onClickSelectButton(this._m_tsrTeamSkill);
    }

    public void setDungeonTeamSkillIcon(WCGTeamSkillRefObj _teamSkill)
    {
        this._m_tsrTeamSkill = _teamSkill;

        if(null == this._m_tsrTeamSkill)
        {
            // A null skill hides the whole button and leaves the name label as it was.
            this.hideWnd();
            return;
        }
        if(null != this._m_wIconWnd)
        {
            this._m_wIconWnd.showWnd();
            this._m_wIconWnd.setTexture(_teamSkill.skill_icon);
        } else{ Debug.LogError("==============_m_wIconWnd == null");  }
       

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_teamSkill.name));
    }   
}
