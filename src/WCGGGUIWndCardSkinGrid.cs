/*
 * Builds and drives the horizontal list of skin choices for one card, plus a trailing default-skin
 * entry. SetData fills item windows in order, reusing existing ones and creating more as needed,
 * hides any left over from a larger card, then selects and scrolls to the entry matching the
 * actor's current skin. Selection flows through _onClickItem, which items also call back into from
 * their own refresh logic. The container subscribes to player resource changes once its window
 * exists, forwards them to every item so price colors stay current, and unsubscribes on discard.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndCardSkinGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardSkinGridItem, WCGGGUIMonoCardSkinGrid, WCGGGUIWndCardSkinGridItem>
{
    public WCGGGUIWndCardSkinGrid(WCGGGUIMonoCardSkinGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// Item windows in display order: skins first, then the default entry. They are reused across
    /// SetData calls, and surplus entries are hidden rather than removed.
    /// </summary>
    private List<WCGGGUIWndCardSkinGridItem> _m_wItemList;
    //当前选择项
    private WCGGGUIWndCardSkinGridItem _m_wCurItem = null;

    protected override WCGGGUIWndCardSkinGridItem _createItemWnd(WCGGGUIMonoCardSkinGridItem _itemMono)
    { return new WCGGGUIWndCardSkinGridItem(_itemMono); }

    protected override void _onShowWnd()
    { }

    protected override void _onHideWnd()
    { }

    protected override void _onReset()
    {
        if (_m_wItemList != null)
        {
            for (int i = 0; i < _m_wItemList.Count; ++i)
            {
                if (_m_wItemList[i] != null) { _m_wItemList[i].resetWnd(); }
            }
            // Reset empties the list but keeps the resource-change subscription, which only
            // _onDiscard removes.
            _m_wItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wItemList != null)
        {
            for (int i = 0; i < _m_wItemList.Count; ++i)
            {
                if (_m_wItemList[i] != null) { _m_wItemList[i].discard(); }
            }
            _m_wItemList = null;
        }
        // Pairs with the subscription in _onWndInitDone so the singleton stops calling into a
        // discarded grid.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onResourceCountChg;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        { return; }

        _m_wItemList = new List<WCGGGUIWndCardSkinGridItem>();
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onResourceCountChg;
    }

    void _onResourceCountChg(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        // Before init or after discard the list is null and resource events are ignored.
        if (_m_wItemList == null) { return; }

        for (int i = 0; i < _m_wItemList.Count; i++)
        { _m_wItemList[i].onResourceCountChg(_type, _srcValue, _nowValue); }
    }

    public void SetData(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null)
            return;
        if (_m_wItemList == null)
        {
            _m_wItemList = new List<WCGGGUIWndCardSkinGridItem>();
        }
        WCGGGUIWndCardSkinGridItem item = null;
        int index = 0;
        // Slot i reuses the existing window when there is one. For example, with 3 windows from a
        // previous card and 5 skins now, slots 3 and 4 are added.
        for (int i = 0; i < _cardInfo.SkinRefList.Count; i++)
        {
            if (i >= _m_wItemList.Count)
            {
                item = addItemWnd();
                _m_wItemList.Add(item);
            }
            else
            {
                item = _m_wItemList[i];
            }
            // A null item still takes its slot in the list but is not counted in index.
            if (item == null)
                continue;

            item.setItem(_cardInfo, _cardInfo.SkinRefList[i], _onClickItem, _cardInfo.actorRef.actor_type);
            item.showWnd();
            item.SetSelect(false);
            ++index;
        }
        //Add Default
        if (_m_wItemList.Count <= index)
        {
            item = addItemWnd();
            _m_wItemList.Add(item);
        }
        else
        {
            item = _m_wItemList[index];
        }
        if (item != null)
        {
            // The default entry has no skin ref, so its SkinID reads 0.
            item.setItem(_cardInfo, _onClickItem);
            item.showWnd();
            item.SetSelect(false);
        }
        ++index;
        // Items may have selected themselves through their callback during setItem, and were then
        // visibly deselected above. Clearing this forces _onClickItem below to reselect instead of
        // returning early on an equal item.
        _m_wCurItem = null;
        if (index > 0)
        {
            // The manager's current skin id for the actor is matched against SkinID, so a result
            // of 0 picks the default entry. With no match, sel is null, _onClickItem ignores it,
            // and IndexOf gives -1.
            var sel = _getSkinItemBySkinId(WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(_cardInfo.actorRef.id));
            _onClickItem(sel);
            if (_m_wItemList.Count == 0 || wnd == null)
            {
                return;
            }
            var index1 = _m_wItemList.IndexOf(sel);
            float scrollWidth = wnd.transform.GetComponent<RectTransform>().rect.width;
            float itemWidth = _m_wItemList[0].wnd.transform.GetComponent<RectTransform>().rect.width;
            float mid = scrollWidth / 2;
            // Worked example: view 600 wide, items 200, 5 entries, selection at 2. mid=300 and
            // cur=500, so neither edge case applies and the rate is 1-(500-300)/(1000-600)=0.5.
            // Selection at 0 or 1 gives cur<=300 and a rate of 1.
            float cur = itemWidth * (index1 + 0.5f);
            float outRate = 0;
            if (cur < mid)
            {
                outRate = 1.0f;
            }
            else if (cur > index * itemWidth - mid)
            {
                outRate = 0;
            }
            else
            {
                outRate = 1.0f - (cur - mid) / (index * itemWidth - 2.0f * mid);
            }
            moveToHorizontalRate(outRate);
        }
        //hide left
        for (int i = index; i < _m_wItemList.Count; i++)
        {
            // Windows left over from a card with more skins are hidden so they do not show stale
            // data.
            if (_m_wItemList[i] != null)
            {
                _m_wItemList[i].hideWnd();
            }
        }
    }

    /// <summary>
    /// When Card Change Skin Status
    /// </summary>
    public void RefreshContent()
    {
        if (null == _m_wItemList) { return; }

        // Only shown items are refreshed; hidden leftovers are refreshed again when SetData reuses
        // them.
        for (int i = 0; i < _m_wItemList.Count; ++i)
        {
            if (_m_wItemList[i] != null && _m_wItemList[i].isShow)
            {
                _m_wItemList[i].RefreshSkinState();
            }
        }
    }

    public void setClick(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null)
            return;
    }

    private void _onClickItem(WCGGGUIWndCardSkinGridItem _select)
    {
        // The equality check also ends the cycle where SetSelect(true) runs RefreshSkinState,
        // which can invoke the select callback back into this method for the same item.
        if (_m_wCurItem == _select || _select == null)
            return;

        if (_m_wCurItem != null)
            _m_wCurItem.SetSelect(false);
        _m_wCurItem = _select;
        if (_m_wCurItem != null)
            _m_wCurItem.SetSelect(true);
    }

    private WCGGGUIWndCardSkinGridItem _getSkinItem(long _skinProperID)
    {
        if (_m_wItemList == null) { return null; }

        for (int i = 0; i < _m_wItemList.Count; ++i)
        {
            var itemWnd = _m_wItemList[i];
            if (itemWnd == null) { continue; }
            if (itemWnd.SkinPropertyID == _skinProperID)
            { return itemWnd; }
        }
        return null;
    }
    private WCGGGUIWndCardSkinGridItem _getSkinItemBySkinId(long _skinID)
    {
        if (_m_wItemList == null) { return null; }

        for (int i = 0; i < _m_wItemList.Count; ++i)
        {
            var itemWnd = _m_wItemList[i];
            if (itemWnd == null) { continue; }
            if (itemWnd.SkinID == _skinID)
            { return itemWnd; }
        }
        return null;
    }
}
