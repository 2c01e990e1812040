/*
 * Handles card replies and pushes: the full card list, single card updates, and the results of
 * combining cards, buying chips, upgrading, buying upgrade queues and speeding up upgrades. Each
 * class binds one ZALSALIO.p004_AtlasOp message through the WCGSubDealer generic argument and
 * overrides _dealProtocolByLog. Where a reply carries getErrCode(), a nonzero value shows
 * translated feedback or an error tip and returns, and zero runs the success path. Successful
 * results reach the rest of the client through WCGCardInfoMgr, the GUI queue, WinMsg broadcasts or
 * open windows.
 */
using UnityEngine;

//trc030 返回玩家卡片列表
public class WCGGSSubDealer_004_001_RetCardList : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_001_RetCardList>
{
	public WCGGSSubDealer_004_001_RetCardList()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_001_RetCardList _msg)
	{
		WCGSingleton<WCGCardInfoMgr>.instance.onGetPlayerCardInfoList(_msg.getCards());
		// The step is counted only after WCGCardInfoMgr has stored the list, so the card data is
		// in place by the time this reply counts toward reqPlayerInfoStepCounter.
		WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
	}
}
//trc031 卡片信息变化
public class WCGGSSubDealer_004_002_OnCardInfoUpdate : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_002_OnCardInfoUpdate>
{
	public WCGGSSubDealer_004_002_OnCardInfoUpdate()
		: base()
	{
	}

	/// <summary>
	/// The same card object from the message goes first to the card manager and then to the
	/// team-setting singleton.
	/// </summary>
	protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_002_OnCardInfoUpdate _msg)
	{
		//获得单个卡片信息
		WCGSingleton<WCGCardInfoMgr>.instance.onPlayerCardInfoUpdate(_msg.getCard());
		//战队设置界面的卡片信息更新
		WCGSingleton<LANRARIABattleTeamSetting>.instance.onActorUpdate(_msg.getCard());	
	}
}
//pt004 合成卡守护成功
public class WCGGSSubDealer_004_003_RetCombineCard : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_003_RetCombineCard>
{
	public WCGGSSubDealer_004_003_RetCombineCard()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_003_RetCombineCard _msg)
	{
		// A nonzero code shows a one-button box with the translated combine-failure text and
		// returns, so no unlock message is sent.
		if( _msg.getErrCode() != 0){
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*combine_card_faild"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}

		// The card id is boxed in a one-element object array for WinMsg listeners of
		// CARD_ATLAS_UNLOCK.
		WinMsg.SendMsg(WinMsgType.CARD_ATLAS_UNLOCK,  new object[] { _msg.getCardId()});
	}
}

//pt005 购买卡片碎片（用于补充碎片不足）
public class WCGGSSubDealer_004_004_ReqBuyCardChip : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_004_RetBuyCardChip>
{
	public WCGGSSubDealer_004_004_ReqBuyCardChip()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_004_RetBuyCardChip _msg)
	{
		if( _msg.getErrCode() != 0){
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*buy_card_chip_faild"),WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			return;
		}
	}
}

//pt006 请求获取卡牌
public class WCGGSSubDealer_004_005_ReqGetOneCardInfo : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_005_RetGetOneCardInfo>
{
	public WCGGSSubDealer_004_005_ReqGetOneCardInfo()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_005_RetGetOneCardInfo _msg)
	{
		if( _msg.getErrCode() != 0){
			return;
		}			
	}
}

//pt007 卡片升级返回
public class WCGGSSubDealer_004_006_RetUpgradeCardLevel : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_006_RetUpgradeCardLevel>
{
	public WCGGSSubDealer_004_006_RetUpgradeCardLevel()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_006_RetUpgradeCardLevel _msg)
	{	
		if( _msg.getErrCode() != 0){
			// The nonzero code is cast to EWCGErrorType so the tip window can show the matching
			// error.
			WCGGGUIWndCenterTips.instance.showErrorInfo((EWCGErrorType)_msg.getErrCode());
			return;
		}
		// The completion node is built from the card info that the manager holds for this id when
		// the reply arrives. The node is added to the GUI queue rather than shown directly.
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardUpCompleteNode(WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_msg.getCardId())));
	}
}
//pt019  pt019 购买卡牌升级队列返回

public class WCGGSSubDealer_004_007_RetBuyCardUpQueue : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_007_RetBuyCardUpQueue>
{
	public WCGGSSubDealer_004_007_RetBuyCardUpQueue()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_007_RetBuyCardUpQueue _msg)
	{	
		if( _msg.getErrCode() != 0){
			// Both outcomes show a center tip with translated text; only success adds a queue to
			// the upgrade queue window.
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*buy_card_up_queue_defail"));
			return;
		}
		WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*buy_card_up_queue_success"));
		WCGGGUIWndCardUpQueue.instance.addNewQueue();
	}
}

//pt020缩短升级时间（加速升级）
public class WCGGSSubDealer_004_008_RetReduceCardUpNeedTime : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_008_RetReduceCardUpNeedTime>
{
	public WCGGSSubDealer_004_008_RetReduceCardUpNeedTime()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_008_RetReduceCardUpNeedTime _msg)
	{	
		if( _msg.getErrCode() != 0){
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reduce_card_up_need_time_defail"));
			return;
		}
		WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reduce_card_up_need_time_success"));
		// After the success tip, the speed-up window is hidden, but only if it is currently
		// showing.
		if(WCGGGUIWndCanUpCardSpeedUp.instance.isShow){
			WCGGGUIWndCanUpCardSpeedUp.instance.hideWnd();
		}
	}
}

//pt021 检查卡牌可升级数据
public class WCGGSSubDealer_004_009_RetCheckCardsCanUpgrade : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_009_RetCheckCardsCanUpgrade>
{
	public WCGGSSubDealer_004_009_RetCheckCardsCanUpgrade()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_009_RetCheckCardsCanUpgrade _msg)
	{
		if( _msg.getErrCode() != 0){
			Debug.LogError("卡牌升级失败 error code :" + _msg.getErrCode());
			return;
		}			
	}
}


//pt022 卡片解锁通知
public class WCGGSSubDealer_004_020_OnCardUnlocked : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_020_OnCardUnlocked>
{
	public WCGGSSubDealer_004_020_OnCardUnlocked()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_020_OnCardUnlocked _msg)
	{
	}
}

//pt023 碎片转金币通知
public class WCGGSSubDealer_004_021_CardChipToCoin : WCGSubDealer<ZALSALIO.p004_AtlasOp.ZALSALIO_004_021_OnCardChipToCoin>
{
	public WCGGSSubDealer_004_021_CardChipToCoin()
		: base()
	{
	}

	protected override void _dealProtocolByLog(PelneVia ._IALProtocolDealer _dealer, ZALSALIO.p004_AtlasOp.ZALSALIO_004_021_OnCardChipToCoin _msg)
	{
	}
}
