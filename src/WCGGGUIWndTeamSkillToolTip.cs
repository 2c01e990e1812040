/*
 * Shows a team skill tooltip with the skill's icon, translated name and description, its current
 * cooldown and its gold cost. setTeamSkillDetail fills these from the skill object and its
 * reference data. It also hides a set of UI objects for skills whose use_num is above zero.
 */
using UnityEngine;

public class WCGGGUIWndTeamSkillToolTip : _AWCGGGUIBasicWnd<WCGGGUIMonoTeamSkillToolTip>
{
    private         WCGGuiWndSprite                         _m_wIconWnd     = null;

    private static  WCGGGUIWndTeamSkillToolTip              _g_instance     = new WCGGGUIWndTeamSkillToolTip();

    protected WCGGGUIWndTeamSkillToolTip()
        :base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndTeamSkillToolTip     instance
    {
        get { 
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndTeamSkillToolTip();
            }
            return _g_instance;
        }
    }

    protected override string   _monoAssetPath
    {
        get
        { 
            return WCGGGUIMonoTeamSkillToolTip.assetPath; 
        }
    }

    protected override string _monoObjName
    {
        get
        { 
            return WCGGGUIMonoTeamSkillToolTip.objName; 
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        // Releases the texture as _onReset does, and also drops the sprite wrapper.
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        _m_wIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.imgIcon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgIcon);
        }
    }

    public void setTeamSkillDetail(TeamSkillObj _teamSkill)
    {
        if (null == _teamSkill)
        {
            return;
        }
        // Without reference data the icon, name and description keep earlier values, but the
        // cooldown and cost are still written.
        if (null != _teamSkill.SkillRef)
        {
            if (null != _m_wIconWnd)
            {
                _m_wIconWnd.setTexture(_teamSkill.SkillRef.skill_icon);
            }
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_teamSkill.SkillRef.name));
            // desc_args are passed as the arguments of the translated description.
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_teamSkill.SkillRef.desc, _teamSkill.SkillRef.desc_args.ToArray()));
            _randomSkillHide(_teamSkill.SkillRef.use_num > 0);
        }
        // The cooldown stage value is divided by 1000 and followed by the translated seconds text.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtCD, (_teamSkill.SkillCurCDStage() / 1000L).ToString() + WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*second"));
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtGold, _teamSkill.curProduceCost / 100);
    }

    private void _randomSkillHide(bool _hide)
    {
        if (null != wnd.random_skill_hide_list)
        {
            // Hides by scaling each listed object to 0; a later skill with use_num of 0 or less
            // scales them back to 1.
            float _hide_flag = _hide ? 0.0f : 1.0f;
            for (int i = 0; i < wnd.random_skill_hide_list.Count; ++i)
            {
                GarvaFen.ALUGUICommon.setUIObjScale(wnd.random_skill_hide_list[i], _hide_flag);
            }
        }
    }
}
