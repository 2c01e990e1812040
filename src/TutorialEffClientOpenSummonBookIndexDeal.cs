/*
 * Queues the summon stone detail window for a stone picked by position. The state info is looked
 * up by index in SummonStoneMgr instead of by id.
 */
using UnityEngine;

public class TutorialEffClientOpenSummonBookIndexDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK_INDEX;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOpenSummonBookIndex wcgInfo = _effectInfo as WCGTutorialEffectOpenSummonBookIndex;

		// The effect's index counts from 1 and becomes zero-based here, with 0 or below clamped to
		// the first entry: 3 gives 2, and 0 gives 0.
		int actualIndex = wcgInfo.index - 1;
		if (actualIndex < 0)
			actualIndex = 0;

		SummonStoneStateInfo info = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByIndex (actualIndex);
		if (info == null)
		{
			// The log shows the one-based index from the effect, not actualIndex.
			UnityEngine.Debug.LogError ("找不到SummonStoneStateInfo,   index:  " + wcgInfo.index);
			return;
		}

		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode (new WCGGUIWndQueueSummonStoneDetailNode (info));
	}
}
