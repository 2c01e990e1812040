/*
 * Battle-UI state for casting a hero skill. The skill info is either given directly or looked up
 * from an actor's skill manager by skill id. checkEnable needs both the skill info and its actor
 * logic. Entering selects the skill and hides health info, and exiting cancels the cast and shows
 * the info again.
 */
using UnityEngine;

public class UseHeroSkillStageOp : StageOperation
{
    private WCGActorUseSkillInfo _m_lSkillInfo;
    private bool _m_bShowOp = false;

    public UseHeroSkillStageOp(WCGActorLogic _actorLogic, long _skillId, bool _showOp)
    {
        // getCanUseSkillInfo may yield null for this id, and checkEnable then reports the state as
        // unavailable.
        _m_lSkillInfo = _actorLogic.SkillMgr.getCanUseSkillInfo(_skillId);
        this._m_bShowOp = _showOp;
    }

    public UseHeroSkillStageOp(WCGActorUseSkillInfo _skillInfo, bool _showOp)
    {
        _m_lSkillInfo = _skillInfo;
        this._m_bShowOp = _showOp;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.USE_HERO_SKILL;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        if (_m_lSkillInfo == null)
        {
            return false;
        }
        if (_m_lSkillInfo.actorLogic == null)
        {
            return false;
        }
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        // With no skill info, entering is skipped, but _OnExit still cancels the cast and restores
        // health info.
        if (_m_lSkillInfo == null)
            return;
        // A zero vector is passed as the selection position.
        WCGSingleton<WCGUseHeroSkill>.instance.SelectSkill(_m_lSkillInfo, _m_bShowOp, Vector2.zero); 
        WCGGGUIWndBlood.instance.hideAllInfo();
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        WCGSingleton<WCGUseHeroSkill>.instance.cancelCastSkill();
        WCGGGUIWndBlood.instance.showAllInfo();
    }
}
