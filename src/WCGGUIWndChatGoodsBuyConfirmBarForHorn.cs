/*
 * Shows a confirmation bar for buying the shop item that a big or small horn chat message needs,
 * and queues the matching horn-send step after a successful purchase. OpenGoodsBuyWnd checks the
 * flag and price data, stores the goods and the flag, and shows the bar. The confirm button
 * registers for the buy reply and sends a request tagged with a fresh serial. The reply callback
 * accepts only that serial and unregisters itself; it then drops the result if the chat window is
 * hidden, reports a failure, or adds the horn node to the UI queue, and clears the stored goods
 * and flag.
 */
using UnityEngine;
using GarvaFen;

public class WCGGUIWndChatGoodsBuyConfirmBarForHorn : _AWCGGGUIBasicWnd<WCGGGUIMonoShopGoodsConfirmBuyBar>
{
	/// <summary>
	/// Counter raised on each confirm click and merged into _m_lCurSerial, so each buy request
	/// carries its own serial.
	/// </summary>
	int _m_iBuySerialize;
	/// <summary>
	/// Serial of the request still awaiting a reply; it is set back to zero once the matching reply
	/// arrives.
	/// </summary>
	long _m_lCurSerial;
	EWCGChatMsgFlag _m_eMsgFlag;
	LANRARIAShopGoodsInfo _m_infoGoods;
	WCGGGUIWndShopGoodsItem _m_wGoodsItemWnd;
	static WCGGUIWndChatGoodsBuyConfirmBarForHorn _g_instance = new WCGGUIWndChatGoodsBuyConfirmBarForHorn();
	public static WCGGUIWndChatGoodsBuyConfirmBarForHorn instance { get { return _g_instance; } }
	protected override string _monoAssetPath { get { return WCGGGUIMonoShopGoodsConfirmBuyBar.assetPath; } }
	protected override string _monoObjName { get { return WCGGGUIMonoShopGoodsConfirmBuyBar.objName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	public WCGGUIWndChatGoodsBuyConfirmBarForHorn() : base(EALUIWndLayer.NORMAL) 
	{
		_m_iBuySerialize = 0;
		_m_lCurSerial = 0;
	}

	protected override void _onDiscard()
	{
        if (_m_wGoodsItemWnd != null)
		{
			_m_wGoodsItemWnd.discard();
			_m_wGoodsItemWnd = null;
		}
    }
	protected override void _onHideWnd() 
	{
	}
	protected override void _onReset()
	{
		_m_infoGoods = null;
        if (_m_wGoodsItemWnd != null)
		{
			_m_wGoodsItemWnd.resetWnd();
		}
	}
	protected override void _onShowWnd() 
	{
        if (_m_wGoodsItemWnd != null)
		{
			_m_wGoodsItemWnd.showWnd();
		}
	}
	protected override void _onWndInitDone()
	{
		if (null == wnd) { return; }

        if (null != wnd.monoShopGoods)
        {
            _m_wGoodsItemWnd = new WCGGGUIWndShopGoodsItem(wnd.monoShopGoods, false);
        }

        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.btnConfirmBuy, _onClickConfirmBuy);

    }
	public void OpenGoodsBuyWnd(EWCGChatMsgFlag _msgFlag, LANRARIAShopGoodsInfo _goodsInfo)
	{
		if (_goodsInfo == null) { return; }
		// The item sub-window is created only when the prefab links monoShopGoods, so without it
		// the bar is never opened.
		if (_m_wGoodsItemWnd == null) { return; }
		// Only horn flags are accepted, because the reply handler only knows which send node to
		// queue for these two.
		if (_msgFlag != EWCGChatMsgFlag.BIG_HORN && _msgFlag != EWCGChatMsgFlag.SMALL_HORN) { return; }
        if (_goodsInfo.curGoodsPriceInfo == null) { return; }
        WCGSOUniformRefObj refObj = WCGUniformRefMgr.instance.getUniformRef(_goodsInfo.curGoodsPriceInfo.type, _goodsInfo.curGoodsPriceInfo.subId);
        if (refObj == null) { return; }
        _m_eMsgFlag = _msgFlag;
		_m_infoGoods = _goodsInfo;
		_m_wGoodsItemWnd.setGoodsInfo(_m_infoGoods);
		showWnd();
	}
	void _onClickBackBtn(GameObject _go)
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}
    void _onClickConfirmBuy(GameObject _go)
	{
		if (_m_infoGoods == null) { return; }
		WinMsg.RegisterMsg(WinMsgType.ON_SEND_BUY_COMM_GOODS, _callbackConfirmBuy);
		++_m_iBuySerialize;
		_m_lCurSerial = ALCommon.mergeInt(80, _m_iBuySerialize);
		_m_infoGoods.confirmBuyComm(_m_lCurSerial, WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc);
	}
	void _callbackConfirmBuy(params object[] _objs)
	{
		if (_m_infoGoods == null) { return; }
        ZALSALIO.p005_ShopOp.ZALSALIO_005_004_RetBuyCommGoods msg = (ZALSALIO.p005_ShopOp.ZALSALIO_005_004_RetBuyCommGoods)_objs[0];
		// A reply carrying another serial belongs to an earlier request and is ignored, and the
		// handler stays registered to wait for the current one.
		if (_m_lCurSerial != msg.getSerial()) { return; }
        WinMsg.UnregisterMsg(WinMsgType.ON_SEND_BUY_COMM_GOODS, _callbackConfirmBuy);
        _m_lCurSerial = 0;
		// If chat has been closed meanwhile, the result is discarded without a message or a queued
		// node.
		if (!WCGGUIWndChat.instance.isShow)
		{
			_unsetData();
			return;
		}
		if (msg.getErrorCode() != 0)
		{
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*failedtobuymerchandise"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"), null);
			_unsetData();
			return;
		}
        if (_m_eMsgFlag == EWCGChatMsgFlag.BIG_HORN)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueChatSendBigHornNode());
        }
        else if (_m_eMsgFlag == EWCGChatMsgFlag.SMALL_HORN)
		{
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIAddQueueChatSendSmallHornNode());
		}
		_unsetData();
	}
	void _unsetData()
	{
		_m_eMsgFlag = EWCGChatMsgFlag.NONE;
		_m_infoGoods = null;
	}
}
