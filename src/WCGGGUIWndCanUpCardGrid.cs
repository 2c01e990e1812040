/*
 * Builds a scrolling grid of the cards whose state is WHOLE_CARD_NOT_CARD_UP, wrapping each in a
 * WCGGGUIWndCanUpCardInfo that shares one resource container for its icon texture. setCardList
 * rebuilds the list from WCGCardInfoMgr, sorts it and sets the item count. The base grid then
 * calls _refreshItemwnd for each slot, which binds the matching entry or blanks slots past the end
 * of the list. Each item window created here sends its button click to _onClickActor, which opens
 * the card detail scene. The list is created in _onWndInitDone, so setCardList depends on
 * initialization having run first.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;
using System;
using GarvaFen;

public class WCGGGUIWndCanUpCardGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoCanUpCardItem, WCGGGUIMonoCanUpCardGrid, WCGGGUIWndCanUpCardItem>
{
    public WCGGGUIWndCanUpCardGrid(WCGGGUIMonoCanUpCardGrid _containerMono) : base(_containerMono)
    {
        // One container is shared by every card info built in setCardList, and _clearAllActor
        // discards it as a whole.
        _m_rcResContainer = new ALResObjListContainer();
    }

    //----

    protected override WCGGGUIWndCanUpCardItem _createItemWnd(WCGGGUIMonoCanUpCardItem _itemMono)
    {
        WCGGGUIWndCanUpCardItem wnd = new WCGGGUIWndCanUpCardItem(_itemMono);
        // Goes through the property's getter and setter, so this handler is combined with any
        // delegate already set on the item.
        wnd.clickDelegate += _onClickActor;
        return wnd;
    }
    protected override void _refreshItemwnd(WCGGGUIWndCanUpCardItem _itemWnd, int _itemIdx)
    {
        // Slots beyond the list are cleared by passing null, which makes the item reset itself;
        // for example, with 3 qualifying cards, slot 5 is blanked.
        if (_itemIdx >= _m_lCardInfoList.Count)
        {
            _itemWnd.setCanUpCardItem(null);
            return;
        }
        WCGGGUIWndCanUpCardInfo cInfo = _m_lCardInfoList[_itemIdx];
        // Repeated refreshes stay cheap because loadTexture starts a load only on its first call
        // for each info.
        cInfo.loadTexture();
        _itemWnd.setCanUpCardItem(cInfo.CardInfo);
    }

    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        _clearAllActor();
    }
    protected override void _onDiscard()
    {
        _clearAllActor();
        if (_m_lCardInfoList != null)
        {
            _m_lCardInfoList.Clear();
        }
        onSetCardSelect = null;
    }

    protected override void _onWndInitDone()
    {
        // Without a bound view the list is never allocated, so it stays null and _refreshAllItem
        // falls back to zero items.
        if (wnd == null)
        {
            return;
        }
        _m_lCardInfoList = new List<WCGGGUIWndCanUpCardInfo>();
        onSetCardSelect = null;
    }

    #region 加载卡片

    public void setCardList()
    {
        // Clearing first keeps cards from an earlier call from being listed twice.
        _clearAllActor();

        WCGCardInfo cInfo = null;
        for (int i = 0; i < WCGSingleton<WCGCardInfoMgr>.instance.cardCount; i++)
        {
            cInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfoByIdx(i);
            if (cInfo == null)
            {
                continue;
            }
            if (cInfo.CardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP)
            {
                _m_lCardInfoList.Add(new WCGGGUIWndCanUpCardInfo(cInfo, _m_rcResContainer));
            }
        }
        // Uses CompareTo, which sorts by ascending recommend_condition and then by ascending actor
        // id.
        _m_lCardInfoList.Sort();        
        _refreshAllItem();

        // The empty-list tip is visible only when no card qualifies.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goNoItemTip, _m_lCardInfoList == null || _m_lCardInfoList.Count == 0);
    }
    protected void _refreshAllItem()
    {
        if (_m_lCardInfoList == null)
        {
            setItemCount(0);
            return;
        }
        setItemCount(_m_lCardInfoList.Count);
    }
    protected void _clearAllActor()
    {
        if (_m_lCardInfoList == null)
        {
            return;
        }

        // Releases the shared container before each info drops its own texture handle.
        _m_rcResContainer.discard();
        WCGGGUIWndCanUpCardInfo actorInfo = null;
        for (int i = 0; i < _m_lCardInfoList.Count; i++)
        {
            actorInfo = _m_lCardInfoList[i];
            if (actorInfo == null)
            {                
                continue;
            }
            actorInfo.discard();
        }
        _m_lCardInfoList.Clear();
    }

    #endregion

    //-----------------

    protected void _onClickActor(WCGGGUIWndCanUpCardItem _gridItem)
    {
        // Clicks on empty slots are ignored, because their item holds no card.
        if (_gridItem == null || _gridItem.cardInfo == null)
        {
            return;
        }
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCanUpCardDetail>.instance.EnterScene(_gridItem.cardInfo);
    }

    // ---
    // 操作

    public void enableScrollRect(bool _isEnbale)
    {
        if (wnd == null || null == wnd.scrollRect)
        {
            return;
        }
        wnd.scrollRect.enabled = _isEnbale;
    }

    public Action<WCGCardInfo, bool> onSetCardSelect;

    private List<WCGGGUIWndCanUpCardInfo> _m_lCardInfoList;
    private ALResObjListContainer _m_rcResContainer;
}
