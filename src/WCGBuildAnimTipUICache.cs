/*
 * Keeps a pool of battle animation tip windows, each an instance of the template placed under the
 * tip panel's parent object at its origin and unit scale. Resetting an item only hides it.
 */
using UnityEngine;
using GarvaFen;

public class WCGBuildAnimTipUICache : _AALUICacheController< WCGGGUIWndBattleAnimTipItem, WCGGGUIMonoBattleAnimTip >
{
    public WCGBuildAnimTipUICache( WCGGGUIMonoBattleAnimTips _wnd, int _minCount, int _maxCount)
        : base( _minCount, _maxCount )
    {
        // The parent is taken only when both the panel and its parentGo exist; otherwise it stays
        // null and items go to the scene root.
        if ( null != _wnd && null != _wnd.parentGo )
        {
            _m_tParentTrans = _wnd.parentGo.transform;
        }
    }
    
    protected override WCGGGUIWndBattleAnimTipItem _createItem( WCGGGUIMonoBattleAnimTip _template )
    {
        if ( null == _template )
        {
            return null;
        }

        WCGGGUIMonoBattleAnimTip wnd = Object.Instantiate( _template );
        if ( null == wnd )
        {
            return null;
        }

        // SetParent keeps the world pose, so position and scale are set right after to put the
        // instance at the parent's origin.
        wnd.transform.SetParent( _m_tParentTrans );
        wnd.transform.localPosition = Vector3.zero;
        wnd.transform.localScale = Vector3.one;

        WCGGGUIWndBattleAnimTipItem createWnd = new WCGGGUIWndBattleAnimTipItem(wnd);
        if ( null == createWnd )
        {
            ALCommon.releaseGameObj( wnd );
            return null;
        }

        return createWnd;
    }

    protected override string _warningTxt
    {
        get
        {
            return "WCGBuildAnimTipUICache";
        }
    }

    protected override void _discardItem( WCGGGUIWndBattleAnimTipItem _item )
    {
        if ( null != _item )
        {
            _item.discard();
        }
    }

    protected override void _onInit( WCGGGUIMonoBattleAnimTip _template )
    {
        
    }

    /// <summary>
    /// Only hides the window. Parent, position and scale stay as they were, because they are set
    /// only at creation.
    /// </summary>
    protected override void _resetItem( WCGGGUIWndBattleAnimTipItem _item )
    {
        if ( null != _item )
        {
            _item.hideWnd();
        }
    }

    private Transform _m_tParentTrans;
}
