/*
 * Opens the restrain attack view of the card info window for a tutorial step, using the effect's
 * cardId and actorPanelProType.
 */
using UnityEngine;

public class TutorialEffClientOpenRestrainAttackDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_OPEN_RESTRAIN_ATTACK;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOpenRestrainAttack wcgInfo = _effectInfo as WCGTutorialEffectOpenRestrainAttack;

		// Does nothing unless the card info window is already showing.
		if (WCGGGUIWndCardInfo.instance.isShow == false)
			return;

		WCGGGUIWndCardInfo.instance.openRestrainAttack (wcgInfo.cardId, wcgInfo.actorPanelProType);
	}
}
