/*
 * Keeps a pool of battle hyperlink item windows on top of a cache base class. Each new item is an
 * instance of the template, placed under one parent transform at its origin and unit scale, and
 * wrapped in a window object. Resetting an item puts it back into that same state, so a reused
 * item matches a new one.
 */
using UnityEngine;
using GarvaFen;

public class WCGBattleHyperLinkUICache : _AALCacheController< WCGGGUIWndBattleHyperLinkItem, WCGGGUIMonoBattleHyperLinkItem >
{
    public WCGBattleHyperLinkUICache(Transform _parent, int _minCount, int _maxCount)
        : base( _minCount, _maxCount )
    {
        // When _parent is null the field stays null, and items are then parented to the scene
        // root.
        if ( null != _parent )
        {
            _m_tParentTrans = _parent;
        }
    }
    
    protected override WCGGGUIWndBattleHyperLinkItem _createItem( WCGGGUIMonoBattleHyperLinkItem _template )
    {
        if ( null == _template )
        {
            return null;
        }

        WCGGGUIMonoBattleHyperLinkItem wnd = Object.Instantiate( _template );
        if ( null == wnd )
        {
            return null;
        }

        // SetParent keeps the world pose here, so the next two lines are needed to snap the
        // instance to the parent's origin at scale one.
        wnd.transform.SetParent( _m_tParentTrans );
        wnd.transform.localPosition = Vector3.zero;
        wnd.transform.localScale = Vector3.one;

        WCGGGUIWndBattleHyperLinkItem createWnd = new WCGGGUIWndBattleHyperLinkItem( wnd );
        if ( null == createWnd )
        {
            return null;
        }

        return createWnd;
    }

    protected override string _warningTxt
    {
        get
        {
            return "WCGBattleHyperLinkUICache";
        }
    }

    protected override void _discardItem( WCGGGUIWndBattleHyperLinkItem _item )
    {
        if ( null != _item )
        {
            _item.discard();
        }
    }

    protected override void _onInit( WCGGGUIMonoBattleHyperLinkItem _template )
    {
        
    }

    /// <summary>
    /// Restores the window, then re-applies the parent, position and scale that _createItem sets. A
    /// pooled item that was moved while in use comes back where a new one would be.
    /// </summary>
    protected override void _resetItem( WCGGGUIWndBattleHyperLinkItem _item )
    {
        if ( null != _item )
        {
            _item.resetWnd();
            _item.wnd.transform.SetParent( _m_tParentTrans );
            _item.wnd.transform.localPosition = Vector3.zero;
            _item.wnd.transform.localScale = Vector3.one;
        }
    }

    private Transform _m_tParentTrans;
}
