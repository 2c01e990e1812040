/*
 * Connects WCGCasualMatchBtnMgr's button events to one dealer object. Init registers the casual
 * ref lookup and the click, activate and inactivate handlers, and runs only once. Activated
 * buttons are tracked in a list and refreshed immediately. A mono task then refreshes them again:
 * it is added by the constructor and re-added by each deal call with a 0.5 delay. Clicks must pass
 * the idle-state, forbidden and lock checks before the dealer handles them.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

public class WCGCasualMatchBtnDealerMgr : _IALBaseMonoTask
{
	/// <summary>
	/// Set by Init, so repeated Init calls do not register the handlers again.
	/// </summary>
	private bool _m_bInited;

	/// <summary>
	/// The only dealer; every button uses it whatever its casual ref.
	/// </summary>
	private _AWCGBasicCasualMatchBtnObj _m_arrDealer = new WCGCasualMatchBtnDealer();
	private List< WCGGCasualMatchBtnInfo > _m_lMatchBtnList;

	/// <summary>
	/// Adds itself to the mono task manager at construction, which starts the deal refresh loop.
	/// </summary>
	public WCGCasualMatchBtnDealerMgr ()
	{

		_m_lMatchBtnList = new List< WCGGCasualMatchBtnInfo >();
		
		//1 start update deal
		ALMonoTaskMgr.instance.addMonoTask( this );
	}


	public void Init()
	{
		if ( _m_bInited )
			return;
		
		WCGSingleton< WCGCasualMatchBtnMgr >.instance.SetGetCasualRefFunc( WCGSingleton< WCGRefCoreMgr >.instance.casualRefMap.getRef );
		WCGSingleton<WCGCasualMatchBtnMgr>.instance.SetBtnClickedEvent( DealBtnClicked );
		WCGSingleton<WCGCasualMatchBtnMgr>.instance.SetBtnActivatedEvent( DealBtnActivated );
		WCGSingleton<WCGCasualMatchBtnMgr>.instance.SetBtnInactivatedEvent( DealBtnInactivated );
		_m_bInited = true;
	}


	/// <summary>
	/// Checks run in this order: the client state must be IDLE, the button list must exist, the
	/// player must not be forbidden, and the mode must not be LOCK. Only then does the dealer
	/// handle the click. The non-idle tip shows the translated name built from "#*" plus the
	/// current state.
	/// </summary>
	public void DealBtnClicked( WCGCasualRef _casualRef, bool _directEnterMatch )
	{
		if( WCGPlayerMgr.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.IDLE )
		{
			WCGGGUIWndCenterTips.instance.showTextInfo((WCGTextTranslate.instance.getLanguage ("#*in_the_state",WCGTextTranslate.instance.getLanguage ("#*" + WCGPlayerMgr.instance.playerInfo.playerStateMachine.curState.state))));
			return;
		}
		if ( null == _m_lMatchBtnList )
		{
			return;
		}
		//禁止参赛 时候的处理
		if (_m_arrDealer.isForbidden( _casualRef ))
		{
			_showForbiddenTips();
			return;
		}
		//功能未开启的处理
		if ( _m_arrDealer.getLockState (_casualRef) == EWCGUnlockType.LOCK)
		{
			_showFuncLockedTips( _casualRef );
			return;
		}
		
		_m_arrDealer.OnBtnClicked( _casualRef, _directEnterMatch );
	}

	/// <summary>
	/// A button already in the list is ignored. A new one is refreshed at once instead of waiting
	/// for the next deal tick.
	/// </summary>
	public void DealBtnActivated( WCGGGUIMonoCasualMatchBtn _btn )
	{
		if ( null == _btn )
		{
			return;
		}
		
		WCGGCasualMatchBtnInfo existsBtn = _getBtnInfo ( _btn );
		
		if ( null != existsBtn )
			return;
		
		existsBtn = new WCGGCasualMatchBtnInfo( _btn );
		
		_m_lMatchBtnList.Add( existsBtn );
		
		//update btn
		_update ( _btn );
	}
	
	/// <summary>
	/// Discards and removes only the first entry that holds this button. Breaking right after
	/// RemoveAt keeps the loop index valid.
	/// </summary>
	public void DealBtnInactivated(  WCGGGUIMonoCasualMatchBtn _btn )
	{
		if ( null == _btn )
		{
			return;
		}
		
		WCGGCasualMatchBtnInfo tempBtn = null;
		
		for ( int i = 0; i < _m_lMatchBtnList.Count; i++ ) 
		{
			tempBtn = _m_lMatchBtnList[ i ];
			
			if ( null == tempBtn ) continue;
			
			if ( tempBtn.wnd == _btn )
			{	
				tempBtn.discard ();
				_m_lMatchBtnList.RemoveAt( i );
				break;
			}
		}
	}

	/// <summary>
	/// Matches by reference and returns null when the button is not tracked.
	/// </summary>
	protected WCGGCasualMatchBtnInfo _getBtnInfo ( WCGGGUIMonoCasualMatchBtn _btn )
	{
		for ( int i = 0; i < _m_lMatchBtnList.Count; i++ ) 
		{
			if ( _m_lMatchBtnList[ i ].wnd == _btn )
				return _m_lMatchBtnList[ i ];
		}
		return null;
	}

	/// <summary>
	/// Wraps a tracked button. If the button has an unlockBehaviourItem, an unlock-function window
	/// is created and shown for it, and discard releases that window.
	/// </summary>
	public class WCGGCasualMatchBtnInfo
	{
		public WCGGGUIMonoCasualMatchBtn _m_wnd;
		public WCGGGUIMonoCasualMatchBtn wnd
		{
			get
			{ return _m_wnd;}
		}

		private WCGGGUIWndBaseUnlockFunctionPrefabWnd _m_ufUnlockFunction;

		public WCGGCasualMatchBtnInfo ( WCGGGUIMonoCasualMatchBtn _btn )
		{
			_m_wnd = _btn;
			
			if ( null != _btn.unlockBehaviourItem )
			{
				_m_ufUnlockFunction = new WCGGGUIWndBaseUnlockFunctionPrefabWnd( _btn.unlockBehaviourItem );
				_m_ufUnlockFunction.showWnd();
			}
		}

		public void discard ()
		{
			_m_wnd = null;

			if ( null != _m_ufUnlockFunction )
			{
				_m_ufUnlockFunction.discard();
			}
			_m_ufUnlockFunction = null;
		}
	}

	/// <summary>
	/// Called by the mono task manager; re-adding itself with 0.5 schedules the next refresh.
	/// </summary>
	public void deal ()
	{
		UpdateBtns ();
		//redo task
		ALMonoTaskMgr.instance.addMonoTask( this, 0.5f );
	}

	private void UpdateBtns ()
	{
		for ( int i = 0; i < _m_lMatchBtnList.Count; i++ ) 
		{
			_update ( _m_lMatchBtnList[ i ].wnd );
		}
	}

	
	//=================================================================================
	// update function
	// update btn
	protected void _update ( WCGGGUIMonoCasualMatchBtn _btn )
	{
		if ( null == _btn )
			return;
				
		if ( null == _m_arrDealer )
			return;

		if ( _m_arrDealer.isOpen( _btn.casualRef ) )
		{
			ALUGUICommon.setGameObjDisable( _btn.closingTimer );
			ALUGUICommon.setGameObjEnable ( _btn.openingTimer );

			_btn.setOpenDuration( _m_arrDealer.getOpenDuration(_btn.casualRef), _getOpenDurationTxt );
		}
		else
		{
			ALUGUICommon.setGameObjDisable( _btn.openingTimer );
			ALUGUICommon.setGameObjEnable ( _btn.closingTimer );

			_btn.setCloseDuration( _m_arrDealer.getOpenDuration(_btn.casualRef), _getCloseDurationTxt );
		}
	}
	
	/// <summary>
	/// The duration is formatted with SecondsToTime_hms and inserted into the translated text.
	/// </summary>
	protected string _getOpenDurationTxt( WCGCasualRef _casualRef, int _duration )
	{
		return WCGTextTranslate.instance.getLanguage( "casual open duration {0}" , LANRARIATimeUtil.SecondsToTime_hms(_duration));
	}
	
	protected string _getCloseDurationTxt( WCGCasualRef _casualRef, int _duration )
	{
		return WCGTextTranslate.instance.getLanguage( "casual close duration {0}" , LANRARIATimeUtil.SecondsToTime_hms(_duration) );
	}

	//=================================================================================
	// deal btn
	protected virtual void _showForbiddenTips()
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode ( new WCGGUIAddQueueForbidMatchNode() );
	}
	
	protected virtual void _showFuncLockedTips( WCGCasualRef _casualRef )
	{
		WCGGGUIWndCenterTips.instance.showTextInfo( WCGTextTranslate.instance.getLanguage("#*unlock_soon_casual" ) );	
	}

	//=================================================================================
}
