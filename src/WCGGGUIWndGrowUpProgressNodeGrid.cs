/*
 * Owns the horizontal strip of progress nodes. At init it creates one node item per non-null entry
 * of the progress config list, alternating between two templates, with a connector on every node
 * but the last. RefreshWindow pushes the player level and the current progress level into every
 * node. It runs on request and whenever a player-parameter message arrives while the grid is
 * shown. LocateLevelInCenterAndAllItemChgToSmall collapses every go-to panel and scrolls so the
 * current progress level sits near the middle.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndGrowUpProgressNodeGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoGrowUpProgressNodeItem, WCGGGUIMonoGrowUpProgressNodeGrid, WCGGGUIWndGrowUpProgressNodeItem>
{
	#region Private
    private List<WCGGGUIWndGrowUpProgressNodeItem> _m_wItems;
    /// <summary>
    /// Config list index of the node being created; _createItemWnd uses its parity to alternate
    /// templates.
    /// </summary>
    private int _m_iTempIndex;
	#endregion

	public WCGGGUIWndGrowUpProgressNodeGrid( WCGGGUIMonoGrowUpProgressNodeGrid _wnd ): base(_wnd)
	{
	}

	protected override WCGGGUIWndGrowUpProgressNodeItem _createItemWnd ( WCGGGUIMonoGrowUpProgressNodeItem _itemMono )
	{
        if ( wnd.monoTempList == null )
        {
            return null;
        }
		// An even index clones monoTempList[0] and an odd index clones [1]; the passed mono is not
		// used.
		WCGGGUIMonoGrowUpProgressNodeItem tMono = wnd.monoTempList[_m_iTempIndex % 2];
		WCGGGUIMonoGrowUpProgressNodeItem tMonoNew = GameObject.Instantiate(tMono);
		return new WCGGGUIWndGrowUpProgressNodeItem( tMonoNew );
	}

	protected override void _onShowWnd()
	{
		// Registered on show and removed on hide, so a hidden grid skips these refreshes.
		WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _refreshWindowWhenPlayerLevelChg);    
	}

	protected override void _onHideWnd()
	{
		WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _refreshWindowWhenPlayerLevelChg); 
	}

	protected override void _onReset ()
	{
        if ( _m_wItems != null )
        {
            WCGGGUIWndGrowUpProgressNodeItem tItem = null;
            for (int i = 0; i < _m_wItems.Count; i++)
            {
                tItem = _m_wItems[i];
                if (tItem == null)
                {
                    continue;
                }
                tItem.resetWnd();
            }
            // After this the list is empty, so RefreshWindow and centering find no items until it
            // is filled again.
            _m_wItems.Clear();
        }
        _m_iTempIndex = 0;
	}

	protected override void _onDiscard ()
	{
		if ( _m_wItems != null )
        {
            WCGGGUIWndGrowUpProgressNodeItem tItem = null;
            for (int i = 0; i < _m_wItems.Count; i++)
            {
                tItem = _m_wItems[i];
                if (tItem == null)
                {
                    continue;
                }
                tItem.discard();
            }
            _m_wItems.Clear();
            _m_wItems = null;
        }
	}

	protected override void _onWndInitDone ()
	{
		if ( null == wnd )
		{
			return;
		}

        _m_wItems = new List<WCGGGUIWndGrowUpProgressNodeItem>();

        WCGGGUIWndGrowUpProgressNodeItem tNewItem = null;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.groupUpProgressList.Count; i++)
        {
            if (WCGSingleton<WCGRefCoreMgr>.instance.groupUpProgressList[i] == null)
            {
                continue;
            }
           
            // Set before addItemWnd so the template choice follows the config index, counting
            // skipped null entries.
            _m_iTempIndex = i;
            tNewItem = addItemWnd();
            if ( tNewItem == null )
            {
                // A null item ends the build, leaving later config entries without nodes.
                return;
            }
            tNewItem.showWnd();
            tNewItem.InitData( WCGSingleton<WCGRefCoreMgr>.instance.groupUpProgressList[i] );
            // True for every node except the last, which gets no line to a following node.
            tNewItem.SetAsLastOne( ! ( i == WCGSingleton<WCGRefCoreMgr>.instance.groupUpProgressList.Count - 1) );

            _m_wItems.Add( tNewItem );
        }
	}

    private void _refreshWindowWhenPlayerLevelChg(params object[] _objs)
    {
        RefreshWindow();
    }

    public void RefreshWindow()
    {
        if ( wnd == null )
        {
            return;
        }
        // Both levels are read once here, and each node compares them against its own config
        // level.
        long tLevel = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];
        for ( int i = 0; i < _m_wItems.Count; i++)
        {
            if ( _m_wItems[i] == null )
            {
                continue;
            }
            _m_wItems[i].refreshData( tLevel, WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo.Level );
        }
    }


    public void LocateLevelInCenterAndAllItemChgToSmall()
    {
        if ( _m_wItems == null )
        {
            return;
        }

        for (int i = 0; i < _m_wItems.Count; i++)
        {
            if ( _m_wItems[i] == null )
            {
                continue;
            }
            _m_wItems[i].GoToPanelChgToSmall();
        }

        if ( _m_wItems.Count == 0 || wnd == null )
        {
            return ;
        }

        long tLevel = WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo.Level;
        float tWidth = (wnd.transform as RectTransform).rect.width;
        // The first item's width is used for all items.
        float tItemWidth = (_m_wItems[0].wnd.transform as RectTransform).rect.width;
        // Example: with 10 items 200 wide in an 800-wide view at level 3, tX = 600. Subtracting (5
        // - 3) * 800 / 10 = 160 gives 440, and subtracting 100 gives 340. So tRate = 1 - 340 / 200
        // / 10 = 0.83.
        float tX = tItemWidth * tLevel;
        tX -= (((float)_m_wItems.Count) * 0.5f - (float)tLevel) * tWidth / ((float)_m_wItems.Count);
        tX -= tItemWidth / 2f;
        float tRate = 1f - (tX / tItemWidth / ((float)_m_wItems.Count));
        moveToHorizontalRate(tRate);
    }

}
