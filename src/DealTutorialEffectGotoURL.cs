/*
 * Handles the go-to-URL tutorial effect by passing the effect's url to Unity's
 * Application.OpenURL, which hands it to the platform.
 */
using UnityEngine;

public class DealTutorialEffectGotoURL : WCGTutorialEffectDealer
{
	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_GOTO_URL;
		}
	}
	
	public override void DealTutorialEffect (_AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline)
	{
		WCGTutorialEffectGotoURL wcgInfo = _effectInfo as WCGTutorialEffectGotoURL;
		Application.OpenURL (wcgInfo.url);
	}
}
