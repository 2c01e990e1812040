/*
 * Drives the grow-up progress window. When the view is ready it builds the reward, task and node
 * grid sub-windows. On each show it subscribes to the progress manager's level and state events
 * and fills all three grids from CurProgressInfo. A fetch click asks the manager to take the
 * reward, and the resulting state event switches between the fetch and fetched markers. Node go-to
 * panels report clicks through ChgPanel on the shared instance, which keeps at most one panel
 * expanded; a mask click collapses it.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndGrowUpProgress : _AWCGGGUIBasicWnd<WCGGGUIMonoGrowUpProgress>
{
	#region Private

	private WCGGGUIWndTaskRewardGrid _m_wLevelRewardGrid;
	private WCGGGUIWndGrowUpProgressTaskGrid _m_wTaskGrid;
	private WCGGGUIWndGrowUpProgressNodeGrid _m_wNodeGrid;
	private WCGGGUIWndGrowUpProgressNodeGoToPanel _m_wCurShowGoToPanel;
	/// <summary>
	/// Created by the static initializer; the instance getter only rebuilds it if this field has
	/// been set to null.
	/// </summary>
	private static WCGGGUIWndGrowUpProgress _g_instance = new WCGGGUIWndGrowUpProgress();
	#endregion

	public WCGGGUIWndGrowUpProgress()
	: base (GarvaFen.EALUIWndLayer.NORMAL)
	{
	}

	public static WCGGGUIWndGrowUpProgress instance
	{
		get {
			if ( _g_instance == null )
			{
				_g_instance = new WCGGGUIWndGrowUpProgress();
			}
			
			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get {return WCGGGUIMonoGrowUpProgress.assetPath;}
	}

	protected override string _monoObjName {
		get {return WCGGGUIMonoGrowUpProgress.objName;}
	}

	protected override ALResourceCore _resourceCore {
		get {return WCGGameResCore.instance;}
	}

	/// <summary>
	/// Parent under which go-to items load their prefab previews; null before the view exists.
	/// </summary>
	public RectTransform FuncPrefabShowParent {
		get {return wnd == null? null : wnd.funcPrefabShowParent;}
	}

	protected override void _onReset ()
	{
		if ( _m_wLevelRewardGrid != null )
		{
			_m_wLevelRewardGrid.resetWnd();
		}

		if ( _m_wTaskGrid != null )
		{
			_m_wTaskGrid.resetWnd();
		}

		if ( _m_wNodeGrid != null )
		{
			_m_wNodeGrid.resetWnd();
		}

		// Only the reference is dropped here; the panel itself is owned by a node item and is
		// reset through the node grid.
		_m_wCurShowGoToPanel = null;
	}

	protected override void _onDiscard ()
	{
		if ( _m_wLevelRewardGrid != null )
		{
			_m_wLevelRewardGrid.discard();
		}
		_m_wLevelRewardGrid = null;

		if ( _m_wTaskGrid != null )
		{
			_m_wTaskGrid.discard();
		}
		
		_m_wTaskGrid = null;

		if ( _m_wNodeGrid != null )
		{
			_m_wNodeGrid.discard();
		}
		
		_m_wNodeGrid = null;
		_m_wCurShowGoToPanel = null;

	}

	protected override void _onHideWnd ()
	{
		LANRARIAGrowUpProgressMgr tDataMgr = WCGSingleton<LANRARIAGrowUpProgressMgr>.instance;
		// Must mirror the subscriptions in _onShowWnd; a missing removal would keep the handlers
		// running on a hidden window and stack a duplicate on the next show.
		tDataMgr.AcProgressLevelChg -= _chgData;
		WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcStateChg -= _refreshState;
	}

	protected override void _onShowWnd ()
	{	
		LANRARIAGrowUpProgressMgr tDataMgr = WCGSingleton<LANRARIAGrowUpProgressMgr>.instance;
		tDataMgr.AcProgressLevelChg += _chgData;
		WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcStateChg += _refreshState;

		// Data is refreshed first, then every node's go-to panel is collapsed and the strip is
		// scrolled to the current progress level.
		_refreshData();

		if ( _m_wNodeGrid != null )
		{
			_m_wNodeGrid.LocateLevelInCenterAndAllItemChgToSmall();
		}
	}

	protected override void _onWndInitDone ()
	{
		if ( wnd == null )
		{
			return;
		}

		if ( wnd.monoLevelRewardGrid != null )
		{
			_m_wLevelRewardGrid = new WCGGGUIWndTaskRewardGrid( wnd.monoLevelRewardGrid );
		}

		if (wnd.monoTaskGrid != null)
		{
			_m_wTaskGrid = new WCGGGUIWndGrowUpProgressTaskGrid( wnd.monoTaskGrid );
		}

		if ( wnd.monoNodeGrid != null )
		{
			_m_wNodeGrid = new WCGGGUIWndGrowUpProgressNodeGrid( wnd.monoNodeGrid );
		}

		ALUGUICommon.combineBtnClick( wnd.goLevelRewardFetch, _onClickFetchReward );
		ALUGUICommon.combineBtnClick( wnd.btnMask, _onClickHideNodeGoToPanel );
	}

	#region Private Function
	private void _chgData()
	{
		_refreshData();
	}


	private void _refreshData()
	{
		if ( wnd == null )
		{
			return;
		}
		// Without progress info nothing is refreshed, neither the fetch markers nor any grid.
		GrowUpProgressInfo tInfo = WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.CurProgressInfo;
		if ( tInfo == null )
		{
			return;
		}
		_refreshState( tInfo.IsFetched );
		ALUGUICommon.setLabelTxt( wnd.txtLevelReward, string.Format( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "$*progress_task_level_reward" ), tInfo.Level ) );
		if(_m_wLevelRewardGrid != null)
		{
			List<ItemShowData> tList = new List<ItemShowData>();
			ItemShowData.findItemList( tInfo.RewardId, tList );
			// The items found for RewardId are handed to the reward grid as an array.
			_m_wLevelRewardGrid.setItemList( false, tList.ToArray() );
		}

		if ( _m_wTaskGrid != null )
		{
			_m_wTaskGrid.SetData( tInfo );
		}

		if ( _m_wNodeGrid != null )
		{
			_m_wNodeGrid.RefreshWindow();
		}
	}

	private void _refreshState(bool _isFetch)
	{
		// Exactly one marker is active: the fetch button while unfetched, the fetched marker
		// afterwards.
		ALUGUICommon.setGameObjEnable( wnd.goLevelRewardFetch, !_isFetch );
		ALUGUICommon.setGameObjEnable( wnd.goLevelRewardFetched, _isFetch );
	}

	private void _onClickFetchReward( GameObject _go )
	{
		WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.ReqTakeReward();
	}

	/// <summary>
	/// The same non-null panel toggles its own big/small state and stays current. A different panel
	/// collapses the old one and expands itself. Null collapses the current panel and clears it.
	/// Example: clicking A makes A big; clicking B makes A small and B big; clicking B again
	/// toggles B to small, and B is still current.
	/// </summary>
	public void ChgPanel( WCGGGUIWndGrowUpProgressNodeGoToPanel _curPanel )
	{
		if ( _curPanel == _m_wCurShowGoToPanel && _m_wCurShowGoToPanel != null )
		{
			_m_wCurShowGoToPanel.ChgPanel();
			return;
		}

		if ( _m_wCurShowGoToPanel != null )
		{
			_m_wCurShowGoToPanel.ChgToSmall();
		}
		
		_m_wCurShowGoToPanel = _curPanel;
		
		if ( _m_wCurShowGoToPanel != null )
		{
			_m_wCurShowGoToPanel.ChgToBig();
		}
	}

	private void _onClickHideNodeGoToPanel( GameObject _go )
	{
		ChgPanel( null );
	}
	#endregion
}
