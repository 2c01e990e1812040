/*
 * Draws one actor's health bar with an optional SP bar, shield overlay, card level and skill-ready
 * mark, showing or hiding each part by setting its UI scale to 0 or 1. setBarValue sizes the bar
 * from the actor's reference data, applies the stage's card-level switch and then calls
 * refreshBarValue. refreshBarValue can also be called alone to push the current HP, SP, shield and
 * level values. A cached flag skips redundant toggles of the team-skill selection list, and reset
 * clears that flag and disables the list.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBloodBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBloodBar>
{
    /// <summary>
    /// Stored only for callers through the relation property; nothing in this class reads it.
    /// </summary>
    EWCGRelationType _m_eRelation;
	public Vector2 vOffset = Vector2.zero;

	bool _m_bIsTeamSkillSelectShow;

	public WCGGGUIWndBloodBar(WCGGGUIMonoBloodBar _wnd)
		: base(_wnd)
    { }

    public EWCGRelationType relation { get { return _m_eRelation; } set { _m_eRelation = value; } }
    #region overrided
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
		// Resets the flag and disables the list together, so the flag and the list's state agree
		// after reset.
		_m_bIsTeamSkillSelectShow = false;
		ALUGUICommon.setGameObjEnable(wnd.TeamSkillSelectShowList, false);
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

		ALUGUICommon.setGameObjEnable(wnd.TeamSkillSelectShowList, false);
        setScale();
    }
    #endregion

    public void setBarValue(WCGActorLogic _Logic)
    {
        if (null == wnd || _Logic == null)
        {
            return;
        }

        if (null != wnd.bloodRootGo)
        {
            // blood_length and blood_widgth become the x and y scale. They go on the root object
            // when there is one, otherwise on the blood slider.
            ALUGUICommon.setUIObjScale(wnd.bloodRootGo, new Vector2(_Logic.ActorRef.blood_length, _Logic.ActorRef.blood_widgth));
        }
        else
        {
            ALUGUICommon.setUIObjScale(wnd.sldBlood, new Vector2(_Logic.ActorRef.blood_length, _Logic.ActorRef.blood_widgth));
        }

        // Card level is shown only when a battle stage exists and asks for it.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.needShowCardLevel)
        {
            ALUGUICommon.setUIObjScale(wnd.cardLevelShowRoot, 1f);
        }
        else
        {
            ALUGUICommon.setUIObjScale(wnd.cardLevelShowRoot, 0f);
        }
        refreshBarValue(_Logic);
    }

    public void refreshBarValue(WCGActorLogic _Logic)
    {
        if (null == wnd || _Logic == null)
        {
            return;
        }

        // A MaxSP of zero or less hides the SP bar, which also keeps the SP ratio below from
        // dividing by zero.
        if (_Logic.valueMgr.MaxSP > 0)
        {
            if (null != wnd.targetImage)
            {
                // UV width is SP divided by points per grid cell, for example SP 250 with
                // perGridSp 100 gives a width of 2.5. The rect is reassigned only when that width
                // changes.
                if (wnd.targetImage.uvRect.width != (float)_Logic.valueMgr.SP / (float)wnd.perGridSp)
                {
                    wnd.targetImage.uvRect = new Rect(0, 0, (float)_Logic.valueMgr.SP / (float)wnd.perGridSp, 1);
                }
            }
            ALUGUICommon.setUIObjScale(wnd.spBarGo, 1f);
            // For example, SP 30 of MaxSP 120 scales the SP slider to 0.25.
            ALUGUICommon.setSliderTransScale(wnd.sldSP, (float)_Logic.valueMgr.SP / (float)_Logic.valueMgr.MaxSP);
        }
        else
        {
            ALUGUICommon.setUIObjScale(wnd.spBarGo, 0f);
        }
        ALUGUICommon.setLabelTxt(wnd.cardLevelText, _Logic.showLevel);
        
        ALUGUICommon.setSliderTransScale(wnd.sldBlood, _Logic.valueMgr.HpRate);
        if (null != wnd.sldBlood_shield)
        {
            // The shield overlay is hidden when the actor has no shield or the shield rate is
            // negative; otherwise it is scaled by that rate.
            if (_Logic.BuffMgr.TotalShield == 0 || _Logic.valueMgr.SHieldHpRate < 0)
            {
                ALUGUICommon.setUIObjScale(wnd.sldBlood_shield, 0f);
            }
            else
            {
                ALUGUICommon.setUIObjScale(wnd.sldBlood_shield, 1f);
                ALUGUICommon.setSliderTransScale(wnd.sldBlood_shield, _Logic.valueMgr.SHieldHpRate);
            }
        }
    }

	public void showSkillNotice()
    {
		if (null == wnd)
		{
			return;
		}
        ALUGUICommon.setUIObjScale(wnd.goSkillCanUseMark, 1f);
    }

    public void hideSkillNotice()
    {
		if (null == wnd)
		{
			return;
		}
        ALUGUICommon.setUIObjScale(wnd.goSkillCanUseMark, 0f);
    }

    /// <summary>
    /// Unlike the skill grid's setScale, no min or max clamp is applied here.
    /// </summary>
    public void setScale(float _scale = 1f)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

	public void chgTeamSkillSelectShow(bool _show)
	{
		if (null == wnd)
		{
			return;
		}
		
		// The cached flag starts false and is cleared by reset, which disables the list
		// directly, so only a request for the state already shown is skipped.
		if(_m_bIsTeamSkillSelectShow == _show)
		{
			return;
		}
		_m_bIsTeamSkillSelectShow = _show;

		ALUGUICommon.setGameObjEnable(wnd.TeamSkillSelectShowList, _show);
	}
}
