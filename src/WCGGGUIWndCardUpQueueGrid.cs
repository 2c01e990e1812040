/*
 * Builds the rows of the card upgrade queue: one per upgrading card, then empty slots up to the
 * player's queue count, then one purchase slot when that count is below max_composite_queue. Card
 * rows and empty rows send their SpeedUp event to _speedUp, and the purchase row sends
 * PurchaseQueue to _purchaseQueue. Both handlers check funds through WCGPlayerResourceMgr and then
 * only send a server request. addNewQueue later unlocks the last row, which is the purchase slot,
 * and appends a new purchase slot if the cap still allows one.
 */
using Common;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndCardUpQueueGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardUpQueueItem, WCGGGUIMonoCardUpQueueGrid, WCGGGUIWndCardUpQueueItem> {

    /// <summary>
    /// Rows in creation order; when a purchase slot exists, it is the last entry.
    /// </summary>
    private List<WCGGGUIWndCardUpQueueItem> _m_lItemList;

    private WCGCardInfo _m_dTempCradInfo;

    /// <summary>
    /// Scratch reference to the row being built, meaningful only inside initItemWnd.
    /// </summary>
    private WCGGGUIWndCardUpQueueItem _m_wTempCardUpQueue;

    private LANRARIAShopGoodsPriceInfo _m_dPrice;

    public WCGGGUIWndCardUpQueueGrid(WCGGGUIMonoCardUpQueueGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndCardUpQueueItem _createItemWnd(WCGGGUIMonoCardUpQueueItem _itemMono) {
        return new WCGGGUIWndCardUpQueueItem(_itemMono);
    }

    protected override void _onShowWnd() {
        
    }

    protected override void _onHideWnd() {
        
    }

    /// <summary>
    /// Reset and discard drop the list, and addNewQueue returns early while it is null.
    /// </summary>
    protected override void _onReset() {
        _m_lItemList = null;
    }

    protected override void _onDiscard() {
        _m_lItemList = null;
    }

    protected override void _onWndInitDone() {
        _m_lItemList = new List<WCGGGUIWndCardUpQueueItem>();
    }

    /// <summary>
    /// The overload without a card builds the purchase slot.
    /// </summary>
    private void initItemWnd() {
        _m_wTempCardUpQueue = addItemWnd();

        if(_m_wTempCardUpQueue == null) {
            return;
        }

        //局部刷新
        _m_wTempCardUpQueue.initItemInfo();
        _m_wTempCardUpQueue.PurchaseQueue += _purchaseQueue;
        _m_lItemList.Add(_m_wTempCardUpQueue);
        
    }

    /// <summary>
    /// A null card gives an empty slot; card rows and empty rows both subscribe _speedUp.
    /// </summary>
    private void initItemWnd(WCGCardInfo _cardInfo) {
        _m_wTempCardUpQueue = addItemWnd();

        if (_m_wTempCardUpQueue == null) {
            return;
        }

        //局部刷新
        _m_wTempCardUpQueue.initItemInfo(_cardInfo);
        _m_wTempCardUpQueue.SpeedUp += _speedUp;
        _m_lItemList.Add(_m_wTempCardUpQueue);
    }

    public void init(List<WCGCardInfo> _list)
    {
        //获取玩家队列数量
        long _dir = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.CARD_UPQUEUE_COUNT];

        if (_list == null)//卡牌队列为0时
        {
            for (int i = 0;i< _dir; i++) {
                // With no card list, every owned slot is built empty.
                initItemWnd(null);
            }
            // With a max of 5 and 3 owned slots, one purchase slot is added; with 5 owned, none is
            // added.
            if (WCGSingleton<WCGRefCoreMgr>.instance.general.max_composite_queue - _dir > 0) {
                initItemWnd();
            }
        }
        else //队列不为空时
        {
            for (int i = 0; i < _list.Count; i++) {
                initItemWnd(_list[i]);
            }

            //初始化空队列
            long _emptyCount = _dir - _list.Count;

            // With 3 owned slots and 2 cards, one empty slot follows the card rows, then the
            // purchase slot if the max is not reached.
            if(_emptyCount >= 0) {
                for(int i = 0; i < _emptyCount; i++) {
                    initItemWnd(null);
                }
            }else {
                // When there are more cards than owned slots, every card is still listed and no
                // empty slot is added.
                Debug.LogError("The number of card with CardUpState num is our range of player cardUpQueue List count!");
            }

            //初始化空队列
            if (WCGSingleton<WCGRefCoreMgr>.instance.general.max_composite_queue - _dir > 0) {
                initItemWnd();
            }
        }
    }

    private void _purchaseQueue() {
        _m_dPrice = WCGSingleton<WCGCardInfoMgr>.instance.getPurchaseQueueCost();

        if(_m_dPrice == null) {
            Debug.LogError("Get purchaseQueue priceInfo defail!");
            return;
        }

        // The confirm delegate reads _m_dPrice when it is clicked, so funds are checked then,
        // against the field's current value.
        WCGPMesMgr.instance.showTwoBtnMes(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm_purchase_cardup_queue"), _m_dPrice.num, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGCurrency)(int)_m_dPrice.subId)), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm"),delegate() {
            if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_m_dPrice.subId, _m_dPrice.num, false))
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(
                string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_enough"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGCurrency)(int)_m_dPrice.subId)));
                return;
            }
            else {
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_007_ReqBuyCardUpQueue());
                return;
            }
        });
    }

    private void _speedUp(WCGCardInfo _cardInfo) {
        // Priced fresh on each call for the given card, unlike the popup, which reuses its cached
        // price.
        priceInfo _priceInfo = WCGSingleton<WCGCardInfoMgr>.instance.getSpeedUpCost(_cardInfo);
        if (_priceInfo == null || _priceInfo.priceInfoObj == null) {
            Debug.LogError("get speedUp price error!");
            return;
        }
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)(int)_priceInfo.priceInfoObj.subId, _priceInfo.priceInfoObj.num, false))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(
                        string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*not_enough"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGCurrency)(int)_priceInfo.priceInfoObj.subId)));
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_004_AtlasOp.make_008_ReqReduceCardUpNeedTime(_cardInfo.cardId));
    }

    public void addNewQueue() {
        if (_m_lItemList == null) {
            return;
        }

        // Unlocks the last row in place, which init built as the purchase slot.
        _m_lItemList[_m_lItemList.Count - 1].unlock();

        // The player's queue count is read at call time, and a new purchase slot is appended only
        // while that count is below the max.
        if (WCGSingleton<WCGRefCoreMgr>.instance.general.max_composite_queue - WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.CARD_UPQUEUE_COUNT] > 0) {
            initItemWnd();
        }
    }
}
