/// <summary>
/// Queues the summon stone detail window for a tutorial step. The effect's summonId is looked up in
/// SummonStoneMgr, and the state info found goes into a detail node added to the GUI queue manager.
/// </summary>
public class TutorialEffClientOpenSummonBookDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_OPEN_SUMMON_BOOK;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectOpenSummonBook wcgInfo = _effectInfo as WCGTutorialEffectOpenSummonBook;
		SummonStoneStateInfo info = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfo (wcgInfo.summonId);
		// A missing summonId is logged as an error with the id, and nothing is queued.
		if (info == null)
		{
			UnityEngine.Debug.LogError ("找不到summonId = " + wcgInfo.summonId + "的数据");
			return;
		}
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode (new WCGGUIWndQueueSummonStoneDetailNode (info));
	}
}
