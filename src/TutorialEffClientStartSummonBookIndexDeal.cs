/// <summary>
/// Sends SummonStoneMgr's ReqChgUnlock for a summon stone position from a tutorial step. The
/// effect's one-based index is turned into a zero-based one, and anything below 1 is clamped to 0.
/// </summary>
public class TutorialEffClientStartSummonBookIndexDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_START_SUMMON_BOOK_INDEX;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectStartSummonBookIndex wcgInfo = _effectInfo as WCGTutorialEffectStartSummonBookIndex;
		int actualIndex = wcgInfo.index - 1;
		if (actualIndex < 0)
			actualIndex = 0;
		WCGSingleton<SummonStoneMgr>.instance.ReqChgUnlock (actualIndex);
	}
}
