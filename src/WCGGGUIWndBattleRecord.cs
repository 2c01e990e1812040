/*
 * Hosts the battle record screen as one shared window. Once its prefab is initialised, it wraps
 * the record grid in a sub-window and binds the close button. Showing the window subscribes to the
 * record-list message, turns on the "request in progress" tips and asks the record manager for the
 * list. The message handler then has the grid rebuild from the manager's data. Hiding
 * unsubscribes, so a reply that arrives while hidden is not handled here.
 */
using UnityEngine;
using GarvaFen;

//-------------------------------------------
public class WCGGGUIWndBattleRecord : _AWCGGGUIBasicWnd< WCGGGUIMonoBattleRecord >
{
	/// <summary>
	/// Created eagerly; the getter below builds a new instance only if this field has become null.
	/// </summary>
	private static WCGGGUIWndBattleRecord	_g_instance = new WCGGGUIWndBattleRecord();
	private WCGGGUIWndBattleRecordGrid		_m_wBattleRecordSubWnd = null;

	protected WCGGGUIWndBattleRecord():base( GarvaFen.EALUIWndLayer.NORMAL ){ }

	public static WCGGGUIWndBattleRecord instance
	{
		get
		{
			if ( null == _g_instance )
			{	
				_g_instance						= new WCGGGUIWndBattleRecord();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath{ get {return WCGGGUIMonoBattleRecord.assetPath; } }
	protected override string _monoObjName	{ get {return WCGGGUIMonoBattleRecord.objName; } }
	protected override GarvaFen.ALResourceCore _resourceCore	{ get { return WCGGameResCore.instance; } }

	//------------------------------------------
	protected override void _onReset()
	{
		if ( null != _m_wBattleRecordSubWnd )
		{
			_m_wBattleRecordSubWnd.resetWnd();
		}
	}
	
	protected override void _onDiscard()
	{
		if (	null != _m_wBattleRecordSubWnd )
		{
			_m_wBattleRecordSubWnd.discard();
		}
		// Dropping the reference makes later reset, message and tip calls fall through their null
		// guards.
		_m_wBattleRecordSubWnd = null;
	}
	
	protected override void _onWndInitDone()
	{
		if ( null == wnd )
		{
			return;
		}

		// A prefab without a grid mono leaves the sub-window null, and every later grid call is
		// then skipped.
		if ( null != wnd.monoBattleRecordGrid )
		{
			_m_wBattleRecordSubWnd = new WCGGGUIWndBattleRecordGrid( wnd.monoBattleRecordGrid );
			_m_wBattleRecordSubWnd.showWnd();
		}
		ALUGUICommon.combineBtnClick( wnd.btnClose, _onClickCloseBtn );
	}
	
	protected override void _onShowWnd()
	{
		// The handler is registered before the request goes out, so it is already in place for the
		// reply.
		WinMsg.RegisterMsg( WinMsgType.ON_GET_BATTLE_RECORD, _onGetBattleRecordList );

		chgRecordWndReqSHow( true );
		WCGSingleton< WCGBattleRecordMgr >.instance.reqBattleRecordList ();
	}

	protected override void _onHideWnd()
	{
		WinMsg.UnregisterMsg( WinMsgType.ON_GET_BATTLE_RECORD, _onGetBattleRecordList );
	}

	private void _onClickCloseBtn( GameObject _go )
	{
		WCGSingleton< WCGGUIQueueMgr >.instance.DoUIRollBackByEsc ();
	}

	private void _onGetBattleRecordList( params object[] _objs )
	{
		// The record list lives in the record manager, so the grid only needs a signal to re-read
		// it.
		if ( null == _m_wBattleRecordSubWnd )
		{
			return;
		}
		_m_wBattleRecordSubWnd.setItemsList();
	}

	public void chgRecordWndReqSHow( bool _show )
	{
		if ( null == _m_wBattleRecordSubWnd )
		{
			return;
		}
		_m_wBattleRecordSubWnd.setOnReqRecordShow( _show );
	}
}
