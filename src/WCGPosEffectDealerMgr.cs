/*
 * Singleton registry that routes position effects to their handlers. The constructor builds an
 * array with one slot per enum value and fills it with each handler, keyed by its effect type. The
 * single-effect method looks up the handler for a serialized effect, runs it and logs it, and the
 * list method applies a list in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGPosEffectDealerMgr : WCGSingleton<WCGPosEffectDealerMgr>
{
    private WCGPosEffectDealer[] dealerList;

    public WCGPosEffectDealerMgr()
    {
        // The array length equals the number of enum values, so indexing by type fits only if
        // those values run from 0 without gaps.
        int len = Enum.GetValues(typeof(EWCGPosEffectType)).Length;
        dealerList = new WCGPosEffectDealer[len];

        RegDealer(new PosEffectDoTriggerDealer());
        RegDealer(new PosEffectSummonDealer());
        RegDealer(new PosEffectSpecialDealer());
        RegDealer(new PosEffectRoundMoveDealer());
        RegDealer(new PosEffectTeleportDealer());
        RegDealer(new PosEffectPlaySfxDeal());
        RegDealer(new PosEffectTimeLandDeal());
    }

    private void RegDealer(WCGPosEffectDealer _dealer)
    {
        if(_dealer == null)
        {
            return;
        }

        // A later handler with the same type replaces the earlier one.
        dealerList[(int)_dealer.effectType] = _dealer;
    }

	/// <summary>
	/// 单次做某效果
	/// </summary>
    public void DealPosEffect
        (
		WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		DLMapPos _targetPos,
		WCGPosEffectSerializeInfo _effectInfo,
		bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep,
		long _timeline
		)
    {
        if(_effectInfo == null)
        {
            return;
        }

        // The serialized effect_type selects the handler, and its inner effectInfo is what the
        // handler receives.
        WCGPosEffectDealer dealer = dealerList[(int)_effectInfo.effect_type];

        // An unregistered type logs an error and skips both handling and logging.
        if(dealer == null)
        {
            Debug.LogError("处理器没有注册:" + _effectInfo.effect_type);
            return;
        }

        dealer.DealPosEffect(_battleMgr, _caster, _targetPos,_effectInfo.effectInfo, _statistics, _variableInfo, _deep,_timeline);

        // The log entry is added only after the handler has run.
        PosEffectLog.AddLog(_timeline, _caster, _targetPos, _effectInfo);
    }

	/// <summary>
	/// 做一系列位置相关效果
	/// </summary>
	public void DealPosEffect
        (
		WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		DLMapPos _targetPos,
		List<WCGPosEffectSerializeInfo> _effectInfoList,
		bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep,
		long _timeline
		)
    {
        // Each entry goes through the single-effect overload, so null entries are skipped and
        // unregistered types log their errors one by one.
        for (int index = 0; index < _effectInfoList.Count; index++)
        {
            DealPosEffect(_battleMgr,_caster, _targetPos,_effectInfoList[index], _statistics, _variableInfo,_deep, _timeline);
        }
    }
}
