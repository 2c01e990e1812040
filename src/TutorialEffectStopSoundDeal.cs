/*
 * Stops a music track for a tutorial step by passing the effect's TargetMusicIndex to the
 * dealAction of WCGStopAudioMonoTask and then of WCGBattleStopAudioMonoTask.
 */
using UnityEngine;

public class TutorialEffectStopSoundDeal : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.STOP_MUSIC;
		}
	}

	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectStopMusic wcgInfo = _effectInfo as WCGTutorialEffectStopMusic;

		WCGStopAudioMonoTask.dealAction (wcgInfo.TargetMusicIndex);
		WCGBattleStopAudioMonoTask.dealAction (wcgInfo.TargetMusicIndex);
	}
}
