/*
 * A first-in, first-out queue of chat messages. Messages are appended by addMsg and taken from the
 * front by popMsg.
 */
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

public class WCGChatBigHornDataMgr
{
	private List< LANRARIAChatDataInfo > _m_alMsgList;
	
	public WCGChatBigHornDataMgr ()
	{
		_m_alMsgList = new List< LANRARIAChatDataInfo >();
	}
	
	public void addMsg( LANRARIAChatDataInfo _msgInfo )
	{
		_m_alMsgList.Add( _msgInfo );
	}
	
	/// <summary>
	/// Null entries are removed and skipped; for example, [null, A] returns A and leaves the list
	/// empty. Returns null once the list is empty.
	/// </summary>
	public LANRARIAChatDataInfo popMsg()
	{
		while ( _m_alMsgList.Count > 0 )
		{
			LANRARIAChatDataInfo msg = _m_alMsgList[0];
			_m_alMsgList.RemoveAt( 0 );
			
			if ( null == msg )
				continue;
			
			return msg;
		}
		
		return null;
	}
	
	public void clearMsg()
	{
		_m_alMsgList.Clear ();
	}
}
