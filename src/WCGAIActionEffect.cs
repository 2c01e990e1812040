/*
 * Defines an AI action that applies a list of effects to its target. read parses an info string
 * into that list, and _dealAction later hands it, with the acting actor, target, depth and
 * timeline, to the shared effect dealer.
 */
using System.Collections.Generic;

using UnityEngine;


public class WCGAIActionEffect : _AWCGBasicAIAction 
{
	private List<WCGEffectSerializeInfo> _m_lEffectList;
	public WCGAIActionEffect()
	{
	}
	public override EWCGAIActionType actionType
	{
		get{
			return EWCGAIActionType.EFFECT;
		}
	}
	public override bool needShowEnemyView
	{
		get{
			return false;
		}
	}
	protected override EWCGAIActionRes _dealAction( _AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, int _deep, long _timeline)
	{
		if(_tarInfo == null || !_tarInfo.enable())
		{
			return EWCGAIActionRes.FAIL;
		}
		// Success is reported whenever the target passed the check; the dealer's own outcome is
		// not inspected.
		WCGSingleton<WCGEffectDealerMgr>.instance.DealEffect(_ai.actor, _tarInfo.tarInstance, _m_lEffectList, false, false, true, null, _deep, _timeline);
		return EWCGAIActionRes.DONE_SUC;
	}
	//static
	public static WCGAIActionEffect read(string _infoStr)
	{
		WCGAIActionEffect actionEffect = new WCGAIActionEffect();
		actionEffect._m_lEffectList = WCGEffectSerializeInfo.readEffectList(_infoStr);
		return actionEffect;
	}
}
