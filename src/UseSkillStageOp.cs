/*
 * Battle-UI state for casting a team skill. It is always enabled. Entering installs the skill
 * input listener, selects the skill and hides health info. It shows the skill-view area mark only
 * for skills flagged show_dispatch_area, and exit tests the same flag so the hide matches the
 * show.
 */
using UnityEngine;

public class UseSkillStageOp : StageOperation
{
    private TeamSkillObj _m_sSkillObj;

    public UseSkillStageOp(TeamSkillObj _skillObj)
    {
        _m_sSkillObj = _skillObj;
    }

    public override BattleUIState State
    {
        get
        {
            return BattleUIState.USE_SKILL;
        }
    }

    public override bool checkEnable(WCGBattleMgr _battleMgr)
    {
        return true;
    }

    protected override void _OnEnter(StageOperation _exitState)
    {
        WCGSingleton<WCGNewInputListener>.instance.setInputObj(new WCGUseSkillInputListener());
        WCGSingleton<WCGUseSkill>.instance.SelectSkill(_m_sSkillObj);
        // The skill-view mark is drawn only when a battle stage exists and the skill ref sets
        // show_dispatch_area.
        if (_AWCGGStageBattle.instance != null && _m_sSkillObj.SkillRef.show_dispatch_area)
        {
            _AWCGGStageBattle.instance.BattleMgr.Map.showSkillViewAreaMark();
        }
        WCGGGUIWndBlood.instance.hideAllInfo();
    }

    protected override void _OnExit(StageOperation _enterState)
    {
        WCGSingleton<WCGUseSkill>.instance.ClearSelect();
        // The same test as in _OnEnter, so the mark is hidden only when it could have been shown.
        if (_AWCGGStageBattle.instance != null && _m_sSkillObj.SkillRef.show_dispatch_area)
        {
            _AWCGGStageBattle.instance.BattleMgr.Map.hideAreaMark();
        }
        WCGGGUIWndBlood.instance.showAllInfo();
    }
}
