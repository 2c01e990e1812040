/*
 * Holds the purchase-limit state for one recharge goods config and runs a per-frame task that
 * counts down to the server's limit reset. updateBuyLimitInfo stores the limit, the bought count
 * and an absolute deadline, and starts the countdown. When _update sees that the deadline has
 * passed, it stops counting, zeroes the state and asks LANRARIARechargeShopMgr to query the limits
 * again. Instances sort by their config's index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LANRARIARechargeGoodsInfo : IComparer<LANRARIARechargeGoodsInfo> {

	#region
	// 游戏商品ID
	private long										_m_lGameGoodsId;
	// 游戏商品配置
	private WCGPHPGameGoodsInfoConfig					_m_gicGoodsInfoCfg;
	// 游戏商品购买次数限制
	private int											_m_iBuyTimeLimit;
	// 当前阶段已购买次数
	private int											_m_iAlreadyBuyTime;
	// 重置购买次数的剩余时间
	private long										_m_iResetRemainSec;
	// 是否暂停计算次数重置剩余时间
	private bool										_m_bIsStopResetRemainTime;
	// 剩余可购买次数重置剩余时间
	private long										_m_lLeftResetRemainTime;
	// 帧回掉任务
	private WCGMonoTaskFrameCall						_m_ftFrameTask;

	#endregion


	#region 接口

	public LANRARIARechargeGoodsInfo(WCGPHPGameGoodsInfoConfig _goodsInfoCfg) {
		_m_lGameGoodsId = _goodsInfoCfg.game_goods_id;
		_m_gicGoodsInfoCfg = _goodsInfoCfg;
		// The countdown stays paused until the first updateBuyLimitInfo call supplies a deadline.
		_m_bIsStopResetRemainTime = true;
		_m_lLeftResetRemainTime = 0;
		resetBuyTime();
		_initUpdateTask();
	}

	public long gameGoodsId {
		get { return _m_lGameGoodsId; }
	}

	public WCGPHPGameGoodsInfoConfig goodsInfoCfg {
		get { return _m_gicGoodsInfoCfg; }
	}

	// 购物次数限制
	public int buyTimeLimit {
		get { return _m_iBuyTimeLimit; }
	}

	// 已购买次数
	public int alreadyBuyTimes {
		get { return _m_iAlreadyBuyTime; }
	}

	// 是否卖光了
	public bool isSoldOut {
		// A limit of 0 means unlimited, so the goods is never sold out; with a limit of 3 and 3
		// bought it is sold out.
		get { return _m_iBuyTimeLimit == 0 ? false : _m_iAlreadyBuyTime >= _m_iBuyTimeLimit; }
	}

	public void updateBuyLimitInfo(Common.ZALSALIO_RechargedLimitGood _rechargeLimitInfo) {
		_m_iBuyTimeLimit = _rechargeLimitInfo.getLimitNum();
		_m_iAlreadyBuyTime = _rechargeLimitInfo.getRechargedNum();
		// Turns the relative seconds into a deadline on the realtime clock; 120 seconds left at
		// 1000 seconds since startup gives 1120.
		_m_iResetRemainSec = _rechargeLimitInfo.getRestRemainSec() + (long)Time.realtimeSinceStartup;
		_m_bIsStopResetRemainTime = false;
	}

	public void resetBuyTime() {
		_m_iBuyTimeLimit = 0;
		_m_iAlreadyBuyTime = 0;
		_m_iResetRemainSec = -1;
	}
	#endregion
	#region IComparer
	public int Compare(LANRARIARechargeGoodsInfo x, LANRARIARechargeGoodsInfo y) {
		return x.goodsInfoCfg.index.CompareTo(y.goodsInfoCfg.index);
	}
	#endregion

	#region 私有方法
	private void _discardUpdateTask() {
		if (_m_ftFrameTask != null) {
			_m_ftFrameTask.discard();
		}
		_m_ftFrameTask = null;
	}

	// 初始化更新任务
	private void _initUpdateTask() {
		// Discarding first ensures that calling this again never leaves two frame tasks running.
		_discardUpdateTask();
		_m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
	}

	private void _update() {
		if (_m_bIsStopResetRemainTime) {
			return;
		}

		_m_lLeftResetRemainTime = _m_iResetRemainSec - (long)Time.realtimeSinceStartup;
		if (_m_lLeftResetRemainTime <= 0) {
			// 时间已到，服务器重置购买次数，重新查询次数
			_m_bIsStopResetRemainTime = true;
			resetBuyTime();
			WCGSingleton<LANRARIARechargeShopMgr>.instance.reqRechargeShopGoodsLimit();
		}
	}
	#endregion
}
