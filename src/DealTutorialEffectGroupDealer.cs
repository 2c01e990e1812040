/*
 * Runs a referenced group of tutorial effects. The effect's groupId is looked up in
 * WCGRefCoreMgr's tutorial effect group map, and the group found is told to deal its automatic
 * effects with the effect's maxCount.
 */
using UnityEngine;

public class DealTutorialEffectGroupDealer : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_DEAL_T_E_G;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectDealTutorialEffectGroup wcgInfo = _effectInfo as WCGTutorialEffectDealTutorialEffectGroup;
		WCGTutorialEffectGroupRef groupRef = WCGSingleton<WCGRefCoreMgr>.instance.tutorialEffectGroupMap.getRef (wcgInfo.groupId);
		// An unknown groupId does nothing and raises no error.
		if (groupRef == null)
			return;

		groupRef.dealAutoTutorialEffect (wcgInfo.maxCount);
	}
}
