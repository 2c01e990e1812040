/*
 * Fills a grid container of random-card items with either team lineup cards or race choices. Each
 * fill clears the grid, then adds one item window per entry through addItemWnd, and sets each item
 * up as a card or as a race. The item's own click handler then sends the matching choose request.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndRandomCardsGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoRandomCardsGridItem, WCGGGUIMonoRandomCardsGrid, WCGGGUIWndRandomCardsGridItem>
{
    public WCGGGUIWndRandomCardsGrid(WCGGGUIMonoRandomCardsGrid _containerMono) : base(_containerMono)
    {

    }

    protected override WCGGGUIWndRandomCardsGridItem _createItemWnd(WCGGGUIMonoRandomCardsGridItem _itemMono)
    {
        WCGGGUIWndRandomCardsGridItem ii = new WCGGGUIWndRandomCardsGridItem(_itemMono);
        return ii;
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    /// <summary>
    /// Each card item gets its position in the list. That index is what the item later sends when
    /// the card is picked.
    /// </summary>
    public void setTeamLineupData(List<WCGTeamMemberLineUpActorInfo> _list, bool _isEquitableArena = false)
    {
        if (_list == null)
        {
            return;
        }

        clearAll();

        for (int i = 0; i < _list.Count; ++i)
        {
            var item = addItemWnd();
            if (item == null)
            {
                // If the container cannot supply another item, the fill stops here and items
                // already added stay as they are.
                return;
            }
            item.setItemInfo(_list[i], i, _isEquitableArena);
        }
    }

    /// <summary>
    /// Each race id becomes one race item. An id missing from the race table leaves its item
    /// without race data.
    /// </summary>
    public void setRacesData(List<int> _list)
    {
        if (_list == null)
        {
            return;
        }

        clearAll();

        for (int i = 0; i < _list.Count; ++i)
        {
            var item = addItemWnd();
            if (item == null)
            {
                return;
            }
            item.setRaceInfo(_list[i]);
        }


    }
}
