/*
 * Currency bar shown with the bag. At init it turns each usable resource entry of its mono view
 * into a resource item and fills them with the player's current amounts. While shown, it listens
 * to the resource manager's count-change event and updates the matching entry, and it stops
 * listening on hide. The window is a lazily created singleton on the NORMAL layer.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBagCurrencyBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBagCurrencyBar>
{
    #region [父]

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBagCurrencyBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBagCurrencyBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    public WCGGGUIWndBagCurrencyBar()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    protected override void _onDiscard()
    {
        if (_m_wPlayerResList != null)
        {
            for (int a = 0, max = _m_wPlayerResList.Count; a < max; a++)
            {
                _m_wPlayerResList[a].discard();
            }
            _m_wPlayerResList.Clear();
            _m_wPlayerResList = null;
        }
    }

    protected override void _onHideWnd()
    {
        if (_m_wPlayerResList != null)
        {
            for (int a = 0, max = _m_wPlayerResList.Count; a < max; a++)
            {
                _m_wPlayerResList[a].hideWnd();
            }
        }

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResChged;
    }

    protected override void _onReset()
    {
        if (_m_wPlayerResList != null)
        {
            for (int a = 0, max = _m_wPlayerResList.Count; a < max; a++)
            {
                _m_wPlayerResList[a].resetWnd();
            }
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPlayerResList != null)
        {
            for (int a = 0, max = _m_wPlayerResList.Count; a < max; a++)
            {
                _m_wPlayerResList[a].showWnd();
            }
            // Values are read again on each show, because changes that happen while the bar is
            // hidden are not received.
            _refreshRes();
        }

        // Paired with the removal in _onHideWnd, so count changes arrive only while the bar is
        // shown.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResChged;

        if(wnd != null)
        {
            // Moving the bar to the last sibling makes UGUI draw it over the other children of the
            // same parent.
            wnd.transform.SetAsLastSibling();
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd.monoResList != null)
        {
            _m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();

            if (wnd.monoResList != null)
            {
                WCGGGUIMonoResData item = null;
                for (int a = 0; a < wnd.monoResList.Count; a++)
                {
                    item = wnd.monoResList[a];
                    // Entries with no data, currency NONE or no mono item are skipped, so the list
                    // can be shorter than monoResList.
                    if (item == null || item.resType == EWCGCurrency.NONE || item.monoResItem == null)
                    {
                        continue;
                    }
                    _m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(item));
                }
            }
            _refreshRes();
        }
    }

    private void _refreshRes()
    {
        WCGGGUIWndCommonPlayerResItem item = null;
        // Reads the list without a null check; both callers invoke this only after the list
        // exists.
        for (int a = 0; a < _m_wPlayerResList.Count; a++)
        {
            item = _m_wPlayerResList[a];
            item.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(item.resType));
        }
    }

    private void _onPlayerResChged(EWCGCurrency _currencyType, long _oldCount, long _newCount)
    {
        if (_m_wPlayerResList != null)
        {
            // Only the first entry with the changed currency is updated, using the new count;
            // currencies not on the bar are ignored.
            WCGGGUIWndCommonPlayerResItem findObj = _m_wPlayerResList.Find(x => x.resType == _currencyType);
            if (findObj != null)
            {
                findObj.setItem(_newCount);
            }
        }
    }
    #endregion
    #region Var

    private List <WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList;

    #endregion

    #region singleton

    private static WCGGGUIWndBagCurrencyBar _m_gInstance;

    public static WCGGGUIWndBagCurrencyBar instance
    {
        get
        {
            if (_m_gInstance == null)
            {
                _m_gInstance = new WCGGGUIWndBagCurrencyBar();
            }

            return _m_gInstance;
        }
    }

    #endregion
}
