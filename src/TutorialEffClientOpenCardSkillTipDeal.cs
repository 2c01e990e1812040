/*
 * Opens a skill tip inside the card skill window for a tutorial step, passing the effect's cardId
 * and skillRefId.
 */
using UnityEngine;

public class TutorialEffClientOpenCardSkillTipDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_OPEN_CARD_SKILL_TIP;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOpenCardSkillTip wcgInfo = _effectInfo as WCGTutorialEffectOpenCardSkillTip;
		
		// Only acts while that window is showing; otherwise the step is dropped.
		if (WCGGGUIWndCardInfoSkill.instance.isShow == false)
			return;

		WCGGGUIWndCardInfoSkill.instance.openCardSkillTip (wcgInfo.cardId, wcgInfo.skillRefId);
	}
}
