/*
 * Shows the recommended players as a grid of reusable rows backed by the friend manager's
 * recommendation list. refreshWindow keeps the manager's order, adds rows only when the list
 * outgrows them, hooks this grid's handlers into each new row once, and hides the extra rows.
 * Adding a recommendation rebuilds the whole grid. Removing one plays the matching row's delete
 * animation and takes the row out only in that animation's callback. Row clicks turn into manager
 * requests: deleting a recommendation, or applying to add a friend after a capacity check and an
 * already-friend check.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 推荐_好友List窗口
/// </summary>
public class WCGGGUIWndFriendRecommandGrid : _AWCGGGUIBasicSubWndContainer <WCGGGUIMonoFriendRecommandItem,WCGGGUIMonoFriendRecommandGrid,WCGGGUIWndFriendRecommandItem>{

    /// <summary>
    /// Created in _onWndInitDone; the row at index i shows recommendation i after a refresh.
    /// </summary>
    protected List<WCGGGUIWndFriendRecommandItem> _m_lItemList;
    protected WCGGGUIWndFriendRecommandItem tempWndItem;
    
    public WCGGGUIWndFriendRecommandGrid(  WCGGGUIMonoFriendRecommandGrid _wnd ) : base( _wnd ) {}
    
    protected override WCGGGUIWndFriendRecommandItem _createItemWnd( WCGGGUIMonoFriendRecommandItem _itemMono ) {
        return new WCGGGUIWndFriendRecommandItem(_itemMono);
    }

	/// <summary>
	/// 当显示窗口时调用的回调
	/// </summary>
	protected override void _onShowWnd()
	{
	}

	/// <summary>
	/// 当窗口闭时调用的回调
	/// </summary>
	protected override void _onHideWnd()
	{
	}
    
	/// <summary>
	/// 当重置窗口时调用的回调
	/// </summary>
	protected override void _onReset()
    {
    }

	/// <summary>
	/// 当销毁窗口时调用的回调
	/// </summary>
	protected override void _onDiscard()
    {
    }

	/// <summary>
	/// 当窗口初始化完毕时调用的回调
	/// </summary>
	protected override void _onWndInitDone() {
        if (null == wnd)
        {
            return;
        }
        _m_lItemList = new List<WCGGGUIWndFriendRecommandItem>();
    }

    public void refreshWindow()
    {
        List<LANRARIARecommand> recommandList = WCGSingleton<WCGFriendMgr>.instance.recommandList;
        LANRARIARecommand recommand;
        for( int i = 0 ; i < recommandList.Count ; ++i ){
            recommand = recommandList[i];
            // Same reuse pattern as the friend grid. Example: with 4 rows and 2 recommendations,
            // rows 0 and 1 are filled, and rows 2 and 3 are hidden by the loop below.
            if( i >= _m_lItemList.Count ) {
                tempWndItem = addItemWnd();
                if( tempWndItem == null ) {
                    continue;
                }
                // Handlers are added only when a row is created, so reused rows never gain
                // duplicate subscriptions.
                tempWndItem.clickDelect += _clickDelect;
                tempWndItem.clickDetail += _clickDetail;
                tempWndItem.clickApp +=    _clickApp;
                _m_lItemList.Add( tempWndItem);
            } else {
                tempWndItem = _m_lItemList[i];
            }
            tempWndItem.showWnd();
            tempWndItem.setItem(recommand);
        }
        for( int i=recommandList.Count ; i<_m_lItemList.Count; ++i ) {
            _m_lItemList[i].hideWnd();
        }
    }

    public void onAddRecommand(LANRARIARecommand _recommand)
    {
        // The argument is not used; the whole grid is rebuilt from the manager's list instead.
        refreshWindow();
    }

    public void onRemoveRecommand( LANRARIARecommand _recommand) {
        if (_recommand == null)
        {
            return;
        }
        // Finds the row by uId, so a different object for the same player still matches.
        tempWndItem = _m_lItemList.Find((WCGGGUIWndFriendRecommandItem recommandSubWnd) => {
            return recommandSubWnd.recommandData != null && recommandSubWnd.recommandData.uId == _recommand.uId;
        });
        if (tempWndItem != null)
        {
            // A local copy is captured because tempWndItem is shared and may point to another row
            // before the callback runs.
            WCGGGUIWndFriendRecommandItem removeItem = tempWndItem;
            // The row stays in _m_lItemList until the callback runs, and is then removed from both
            // the container and the list.
            removeItem.playerDelectAnim(() => {
                removeItemWnd(removeItem);
                _m_lItemList.Remove(removeItem);
            });
        }
    }

    private void _clickDelect( WCGGGUIWndFriendRecommandItem _wndItem ) {
        if( _wndItem == null || _wndItem.recommandData == null ) {
            return;
        }
        // Sends only a request to the manager; the row is taken out later through
        // onRemoveRecommand.
        WCGSingleton<WCGFriendMgr>.instance.reqDeleteRecommend( _wndItem.recommandData.uId);
    }

    private void _clickDetail( WCGGGUIWndFriendRecommandItem _wndItem ) {
    }

    private void _clickApp( WCGGGUIWndFriendRecommandItem _wndItem ) {
        if (_wndItem == null || _wndItem.recommandData == null)
        {
            Debug.LogError("error! _wndItem == null || _wndItem.recommandData == null ");
            return;
        }
        // The checks run in order: first friend capacity, then whether the player is already a
        // friend. Only when both pass is the add request sent.
        if (WCGSingleton<WCGFriendMgr>.instance.isFriendCountReachMax())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*friend_count_reach_max"));
            return;
        }
        if (WCGSingleton<WCGFriendMgr>.instance.getFriend(_wndItem.recommandData.uId) != null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*player_is_your_friend",_wndItem.recommandData.name));
            return;
        }
        WCGSingleton<WCGFriendMgr>.instance.reqReqApplyForAdd(_wndItem.recommandData.uId);
    }
}
