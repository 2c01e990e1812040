/*
 * Holds two classes. The container adds one reward panel per email in initAllEmailItem, fills and
 * shows each panel, then shows itself; its confirm button hides it. Each panel fills its item grid
 * from that email's UniformIDS. Reset and discard pass down through the panels and their grids.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
 
 
public class WCGGGUIWndQuickAccessAllRewardWnd : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoQuickAccessItemReward,WCGGGUIMonoQuickAccessAllReward,WCGGGUIWndQuickAccessItemRewardWnd>
{
    private WCGGGUIWndQuickAccessItemRewardWnd _m_wTempQuickAccessItemRewardWnd;
    private List<WCGGGUIWndQuickAccessItemRewardWnd> _m_lQuickAccessItemRewardWndList;
    public WCGGGUIWndQuickAccessAllRewardWnd(WCGGGUIMonoQuickAccessAllReward _containerMono) : base(_containerMono)
	{
	}

    protected override WCGGGUIWndQuickAccessItemRewardWnd _createItemWnd(WCGGGUIMonoQuickAccessItemReward _itemMono)
	{
        return new WCGGGUIWndQuickAccessItemRewardWnd(_itemMono);
	}
	
	protected override void _onShowWnd()
	{}
	protected override void _onHideWnd()
	{}
	protected override void _onReset()
	{
		if (_m_lQuickAccessItemRewardWndList != null)
		{
			for (int i = 0; i < _m_lQuickAccessItemRewardWndList.Count; i++)
			{
				_m_lQuickAccessItemRewardWndList [i].resetWnd ();
			}
		}
	}

	protected override void _onDiscard()
	{
		if (_m_lQuickAccessItemRewardWndList != null)
		{
			for (int i = 0; i < _m_lQuickAccessItemRewardWndList.Count; i++)
			{
                _m_wTempQuickAccessItemRewardWnd = _m_lQuickAccessItemRewardWndList[i];
                if (_m_wTempQuickAccessItemRewardWnd == null)
				{
					continue;
				}
                _m_wTempQuickAccessItemRewardWnd.discard();
                _m_wTempQuickAccessItemRewardWnd = null; 
            }
            _m_lQuickAccessItemRewardWndList.Clear();
            _m_lQuickAccessItemRewardWndList = null;
		}
	}
	protected override void _onWndInitDone()
	{
        _m_lQuickAccessItemRewardWndList = new List<WCGGGUIWndQuickAccessItemRewardWnd>();
		ALUGUICommon.combineBtnClick (wnd.comfirmBtn,_onCloseBtnClick);
	}
    private void _onCloseBtnClick(GameObject go)
    {
        hideWnd();
    }
    public void initAllEmailItem(List<LANRARIAEmailInfo> _emailInfo)
	{
		// A null or empty list returns before anything is added, so the container is not shown.
		if (_emailInfo == null || _emailInfo.Count == 0)
		{
			return;
		}
		for (int i = 0; i < _emailInfo.Count; i++)
		{
            _m_wTempQuickAccessItemRewardWnd= addItemWnd();
            // If a panel can't be created, that email is skipped and the loop goes on to the next.
            if (_m_wTempQuickAccessItemRewardWnd == null)
			{
                removeItemWnd(_m_wTempQuickAccessItemRewardWnd);
				continue;
			}
            _m_wTempQuickAccessItemRewardWnd.initItem(_emailInfo[i]);
            _m_wTempQuickAccessItemRewardWnd.showWnd();
		}
		// The container is shown once, after all panels are set up.
		showWnd ();
	}
}

/// <summary>
/// The reward grid exists only when the mono supplies emailRewardItemMono; without it, initItem
/// does nothing.
/// </summary>
public class WCGGGUIWndQuickAccessItemRewardWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoQuickAccessItemReward>
{
    private WCGGGUIWndCommonItemGrid _m_wEmailRewardGrid;
    public WCGGGUIWndQuickAccessItemRewardWnd(WCGGGUIMonoQuickAccessItemReward _wnd) : base(_wnd)
	{
	}
	
	protected override void _onShowWnd()
	{}
	protected override void _onHideWnd()
	{}
	protected override void _onReset()
	{
        if (_m_wEmailRewardGrid != null)
		{
            _m_wEmailRewardGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
        if (_m_wEmailRewardGrid != null)
		{
            _m_wEmailRewardGrid.discard();
		}
        _m_wEmailRewardGrid = null;
	}
	protected override void _onWndInitDone()
	{
        if (null == wnd)
		{
			return;
		}
        if (null != wnd.emailRewardItemMono)
		{
            _m_wEmailRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.emailRewardItemMono);
		}
	}

    public void initItem(LANRARIAEmailInfo _emailInfo )
	{
        if (_m_wEmailRewardGrid == null)
		{
			return;
		}
        // The grid is filled from the email's UniformIDS, copied into an array, and showWnd is
        // handed to it as the callback.
        _m_wEmailRewardGrid.setItemList(false, showWnd, _emailInfo.UniformIDS.ToArray());
    }
}
