/*
 * Handles server pushes about the local player: numeric parameter updates, season balance and
 * rank, battle stats, icon borders, the guild rejoin cooldown and lists of gained items. Each
 * class binds one ZALSALIO message type through the WCGSubDealer generic argument and overrides
 * _dealProtocolByLog to hand the message data to a shared manager or window reached through
 * WCGSingleton. The handlers keep no state of their own. The item-list handler also filters the
 * list and routes it by reward source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//trc023: 同步玩家数值属性
public class WCGGSSubDealer_003_056_OnPlayerParamUpdated : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_056_OnPlayerParamUpdated>
{
	public WCGGSSubDealer_003_056_OnPlayerParamUpdated()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_056_OnPlayerParamUpdated _msg)
	{
		WCGSingleton<WCGPlayerMgr>.instance.updatePlayerparam(_msg.getIndex(), _msg.getParamValue());
	}
}

//trc024向客户端推送赛季信息
public class WCGGSSubDealer_003_057_OnUpdateSeasonBalance : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_057_OnUpdateSeasonBalance>
{
	public WCGGSSubDealer_003_057_OnUpdateSeasonBalance()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_057_OnUpdateSeasonBalance _msg)
	{
		if( null == _msg ){
			return;
		}

		WCGSingleton<WCGSeasonMgr>.instance.onUpdateSeasonBalance(_msg);
	}
}

//trc025向客户端推送再加入公会排队有效期
public class WCGGSSubDealer_003_058_OnUpdateJoinGuildRemainSec : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_058_OnUpdateJoinGuildRemainSec>
{
	public WCGGSSubDealer_003_058_OnUpdateJoinGuildRemainSec()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_058_OnUpdateJoinGuildRemainSec _msg)
	{
		if( null == _msg ){
			return;
		}

		// The remaining-seconds value from the message is passed on as received; no conversion
		// happens here.
		WCGSingleton<WCGPlayerMgr>.instance.playerInfo.setJoinGuildCDDoneTime(_msg.getNextJoinGuildRemainSec());
	}
}

//trc026向客户端推送赛季排行
public class WCGGSSubDealer_003_059_OnSeasonRankUpdated : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_059_OnSeasonRankUpdated>
{
	public WCGGSSubDealer_003_059_OnSeasonRankUpdated()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_059_OnSeasonRankUpdated _msg)
	{
		if( null == _msg ){
			return;
		}

		WCGSingleton<WCGPlayerRecordMgr>.instance.onPlaySeasonRankUpdate(_msg.getRank());
	}
}

//trc027向客户端推送赛季战绩
public class WCGGSSubDealer_003_060_OnBattleStatUpdated : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_060_OnBattleStatUpdated>
{
	public WCGGSSubDealer_003_060_OnBattleStatUpdated()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_060_OnBattleStatUpdated _msg)
	{
		if( null == _msg ){
			return;
		}

		WCGSingleton<WCGPlayerRecordMgr>.instance.onPlayerRankRecordUpdate(_msg.getStat());
	}
}

//trc028玩家获取图标边框
public class WCGGSSubDealer_003_061_OnPlayerGainIconBgk : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_061_OnPlayerGainIconBgk>
{
	public WCGGSSubDealer_003_061_OnPlayerGainIconBgk()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_061_OnPlayerGainIconBgk _msg)
	{
		if( null == _msg ){
			return;
		}

		WCGSingleton<WCGIconBgkMgr>.instance.onGainIconBgk(_msg.getIconBgk());
	}
}

//trc029向客户端推送获得物品列表
public class WCGGSSubDealer_003_062_OnGainItemList : WCGSubDealer<ZALSALIO.p003_NormalOp.ZALSALIO_003_062_OnGainItemList>
{
	public WCGGSSubDealer_003_062_OnGainItemList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p003_NormalOp.ZALSALIO_003_062_OnGainItemList _msg)
	{
		if( null == _msg ){
			return;
		}

		if( _msg.getItemList().Count <= 0 ){
			return;
		}

		// The loop filters the message's own list in place, so every later consumer sees the
		// filtered list, including the daily task window that keeps the whole message. Null
		// entries and items whose uniform id has no ref are kept; only refs flagged cannot_show
		// are removed.
		Common.ZALSALIO_UniformItemChg _itemChg = null;
		WCGSOUniformRefObj _uni = null;

		// 筛选道具列表
		for( int i=0; i<_msg.getItemList().Count; ++i ){
			_itemChg = _msg.getItemList()[i];
			if( null == _itemChg ){
				continue;
			}

			_uni = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_itemChg.getUniformId());
			if( null == _uni ){
				continue;
			}

			if( _uni.cannot_show ){// 不显示的过滤掉
				_msg.getItemList().Remove(_itemChg);
				// After Remove, the next item has shifted into slot i, so i is stepped back to
				// check it. Example: with list [A, B, C] and B hidden, B is removed at i=1 and i
				// becomes 0. The loop's ++i then makes it 1, so C is checked next.
				--i;
			}
		}

		// Filtering can empty a list that was not empty before, for example when every item is
		// cannot_show, so the count is checked again.
		if( _msg.getItemList().Count == 0 ){
			return;
		}

		// The integer source is cast to EWCGGainRewardSource. Any source other than the two cases
		// below leaves the switch with no effect.
		EWCGGainRewardSource _resource = (EWCGGainRewardSource)_msg.getResource();

		switch( _resource ){
		case EWCGGainRewardSource.SELECT_RACE:
			WCGSingleton<WCGSelectRaceMgr>.instance.onRetGainItemList(_msg.getItemList());
			break;
		case EWCGGainRewardSource.TASK_REWARD_RECEIVE:
			// Task rewards are saved for the notice only while the daily task window is shown;
			// otherwise the list is dropped.
			if( WCGGGUIWndDailyTask.instance.isShow == true ){
				WCGGGUIWndDailyTask.instance.saveGetItemNotice(_msg);
			}
			break;
		}
	}
}
