/*
 * Opens a race chapter in the new PVE window for a tutorial step, using the effect's raceId and
 * chapterId.
 */
using UnityEngine;

public class TutorialEffClientEnterRaceChapterDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_ENTER_PVE_CHAPTER;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectEnterPVEChapter wcgInfo = _effectInfo as WCGTutorialEffectEnterPVEChapter;

		// The step is skipped unless the window is already showing.
		if (!WCGGGUIWndNewPVE.instance.isShow)
			return;

		WCGGGUIWndNewPVE.instance._openRacePveChapter (wcgInfo.raceId, wcgInfo.chapterId);
	}
}
