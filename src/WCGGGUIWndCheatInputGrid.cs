/*
 * Manages a container of cheat input rows and keeps its own list of the item windows it creates,
 * so it can focus, reset or discard them. AddInputItem asks the base container for a new item
 * window, which is built through _createItemWnd, and records it. FocusOn then targets the earliest
 * row. Reset leaves the list allocated but empty, while discard also drops it; after that,
 * AddInputItem rebuilds the list on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGGUIWndCheatInputGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCheatInputItem
                                                                     , WCGGGUIMonoCheatInputGrid
                                                                     , WCGGGUIWndCheatInputItem>
{
    /// <summary>
    /// Holds only rows added through AddInputItem, in creation order; every loop over it skips null
    /// entries.
    /// </summary>
    List<WCGGGUIWndCheatInputItem> _m_wItems;

    public WCGGGUIWndCheatInputGrid(WCGGGUIMonoCheatInputGrid _wnd) : base(_wnd) { }

    protected override WCGGGUIWndCheatInputItem _createItemWnd(WCGGGUIMonoCheatInputItem _itemMono)
    {
        return new WCGGGUIWndCheatInputItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wItems != null)
        {
            WCGGGUIWndCheatInputItem _wnd = null;
            // Each row is reset before the list is cleared, so the item windows go back to their
            // initial state even though this grid stops tracking them.
            for(int i = 0; i < _m_wItems.Count; ++i)
            {
                _wnd = _m_wItems[i];
                if(_wnd ==null)
                {
                    continue;
                }
                _wnd.resetWnd();
            }
            _m_wItems.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wItems != null)
        {
            WCGGGUIWndCheatInputItem _wnd = null;
            for (int i = 0; i < _m_wItems.Count; ++i)
            {
                _wnd = _m_wItems[i];
                if (_wnd == null)
                {
                    continue;
                }
                _wnd.discard();
            }
            _m_wItems.Clear();
            _m_wItems = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_wItems = new List<WCGGGUIWndCheatInputItem>();
    }

    public void FocusOn()
    {
        if(_m_wItems != null && _m_wItems.Count>0 && _m_wItems[0] != null)
        {
            _m_wItems[0].FocusOn();
        }
    }

    public void AddInputItem()
    {
        if (_m_wItems == null)
        {
            // The list can be null after discard or if init found no mono, so it is recreated here
            // before the first add.
            _m_wItems = new List<WCGGGUIWndCheatInputItem>();
        }
        WCGGGUIWndCheatInputItem item = addItemWnd();
        _m_wItems.Add(item);
    }
}
