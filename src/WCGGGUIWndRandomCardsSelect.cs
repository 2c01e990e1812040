/*
 * Shows the random-draw picking window as a lazily created singleton that, while visible, listens
 * to WCGRandomCardsMgr and mirrors its state into one card grid. Showing subscribes three handlers
 * and refreshes at once, and hiding removes the same three, so the handlers are attached only
 * while the window is shown. _refreshWnd works in two phases: before a race is picked it fills the
 * grid with race ids, and while cards are being picked it turns pending actor infos into lineup
 * entries. The grid is built in _onWndInitDone only when the mono has a selectCards object, so
 * each later use checks it for null.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;


public class WCGGGUIWndRandomCardsSelect : _AWCGGGUIBasicWnd<WCGGGUIMonoRandomCardsSelect>
{
	/// <summary>
	/// Protected, so other code reaches the window only through instance; it is placed on the
	/// NORMAL layer.
	/// </summary>
	protected WCGGGUIWndRandomCardsSelect() : base(EALUIWndLayer.NORMAL)
	{
	}

	private WCGGGUIWndRandomCardsGrid _m_selectCardsGrid = null;

	/// <summary>
	/// Returns the shared window, which the static initializer has already created; a new one is
	/// built only if that field is null.
	/// </summary>
	public static WCGGGUIWndRandomCardsSelect instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndRandomCardsSelect();
			}
			return _g_instance;
		}
	}

	private static WCGGGUIWndRandomCardsSelect _g_instance = new WCGGGUIWndRandomCardsSelect();


	#region Abstract Implement

	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoRandomCardsSelect.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoRandomCardsSelect.objName;
		}
	}

	protected override GarvaFen.ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd()
	{
		// Each += here is matched by a -= in _onHideWnd. Showing twice without hiding in between
		// would attach each handler twice.
		WCGSingleton<WCGRandomCardsMgr>.instance.onPendingSelectCardsChange += _onPendingSelectCardsChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange += _onMySelectStateChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange += _refreshWnd;
		_refreshWnd();
	}

	protected override void _onHideWnd()
	{
		WCGSingleton<WCGRandomCardsMgr>.instance.onPendingSelectCardsChange -= _onPendingSelectCardsChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onMySelectStateChange -= _onMySelectStateChange;
		WCGSingleton<WCGRandomCardsMgr>.instance.onBaseDataChange -= _refreshWnd;
	}

	/// <summary>
	/// Reset discards the grid's contents but keeps the reference, so the same grid is reused;
	/// _onDiscard also drops it.
	/// </summary>
	protected override void _onReset()
	{
		if (_m_selectCardsGrid != null)
		{
			_m_selectCardsGrid.discard();
		}
	}
	protected override void _onDiscard()
	{
		if (_m_selectCardsGrid != null)
		{
			_m_selectCardsGrid.discard();
		}
		_m_selectCardsGrid = null;
	}

	/// <summary>
	/// @brief 界面已被实例化
	/// </summary>
	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}

		if (null != wnd.selectCards)
		{
			_m_selectCardsGrid = new WCGGGUIWndRandomCardsGrid(wnd.selectCards);
		}
	}

	private void _refreshWnd()
	{
		if (wnd == null) { return; }
		// The root stays visible until the draw state reaches FINISHED.
		ALUGUICommon.setGameObjEnable(wnd.goHideRoot, WCGSingleton<WCGRandomCardsMgr>.instance.SelectState != ECardRandSelectStep.FINISHED);

		// Race phase: no race chosen yet (id zero or below) while the manager is in
		// SELECTING_RACE.
		if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectedRace <= 0 && WCGSingleton<WCGRandomCardsMgr>.instance.SelectState == ECardRandSelectStep.SELECTING_RACE)
		{
			if (_m_selectCardsGrid != null)
			{
				List<int> rcIDList = wnd.raceIdList;
				if (rcIDList == null)
				{
					rcIDList = new List<int>();
				}

				// A missing or empty race list falls back to three fixed ids. When the mono's list
				// exists but is empty, the ids are added to that same list object, so later
				// refreshes find them already there.
				if (rcIDList.Count == 0)
				{
					rcIDList.Add(1000);
					rcIDList.Add(2000);
					rcIDList.Add(3000);
				}

				_m_selectCardsGrid.setRacesData(rcIDList);
			}

		}
		else if (WCGSingleton<WCGRandomCardsMgr>.instance.SelectState == ECardRandSelectStep.SELECTING_CARD &&
			WCGSingleton<WCGRandomCardsMgr>.instance.PendingSelectItems.Count > 0 &&
			_m_selectCardsGrid != null)
		{
            // Card phase, reached only with at least one pending item and a grid. Each pending
            // actor info becomes one lineup entry, in the same order.
            List<Common.Common_ActorInfo> rcPendingSelectCards = WCGSingleton<WCGRandomCardsMgr>.instance.PendingSelectItems;
			List<WCGTeamMemberLineUpActorInfo> rcTeamActorInfolist = new List<WCGTeamMemberLineUpActorInfo>();
			//对pending数据转换
			if (rcPendingSelectCards != null)
			{
				for (int i = 0; i < rcPendingSelectCards.Count; i++)
				{
					WCGTeamMemberLineUpActorInfo teamMemberLineUpActorInfo = new WCGTeamMemberLineUpActorInfo(rcPendingSelectCards[i]);
					rcTeamActorInfolist.Add(teamMemberLineUpActorInfo);
				}
			}
			_m_selectCardsGrid.setTeamLineupData(rcTeamActorInfolist, false);
		}
		
	}
	#endregion


	#region Events
    /// <summary>
    /// @brief 待选卡片变化
    /// </summary>
    /// <param name="_pendingSelectItems"></param>
    private void _onPendingSelectCardsChange(List<Common.Common_ActorInfo> _pendingSelectItems)
    {
        // Does the same conversion as the card phase of _refreshWnd, but from the event's list and
        // without checking the draw state; a null list sends an empty lineup to the grid.
        if (_m_selectCardsGrid != null)
        {
            List<WCGTeamMemberLineUpActorInfo> rcTeamActorInfolist = new List<WCGTeamMemberLineUpActorInfo>();
            //对pending数据转换
            if (_pendingSelectItems != null)
            {
                for (int i = 0; i < _pendingSelectItems.Count; i++)
                {
                    WCGTeamMemberLineUpActorInfo teamMemberLineUpActorInfo = new WCGTeamMemberLineUpActorInfo(_pendingSelectItems[i]);
                    rcTeamActorInfolist.Add(teamMemberLineUpActorInfo);
                }
            }
            _m_selectCardsGrid.setTeamLineupData(rcTeamActorInfolist, false);
        }
    }

	/// <summary>
	/// @brief 抽签状态切换
	/// </summary>
	/// <param name="_state"></param>
	private void _onMySelectStateChange(ECardRandSelectStep _state)
	{
		// Only FINISHED is handled. It hides the root object without calling hideWnd, so the
		// window stays shown and subscribed.
		if (_state == ECardRandSelectStep.FINISHED)
		{
			//关界面
			ALUGUICommon.setGameObjEnable(wnd.goHideRoot,false);
		}
	}
	#endregion

}
