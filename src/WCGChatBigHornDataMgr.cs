using UnityEngine;
using System.Collections.Generic;
using ZALSALIO.p011_ChatOp;
using ZALSALIO.p011_ChatOp.Structs;

using GarvaFen;

/// <summary>
/// A first-in, first-out queue of broadcast chat messages.
/// </summary>
public class WCGChatBigHornDataMgr
{
	private List< WCGChatDataInfo > _m_alMsgList;
	
	public WCGChatBigHornDataMgr ()
	{
		_m_alMsgList = new List< WCGChatDataInfo >();
	}
	
	public void addMsg( WCGChatDataInfo _msgInfo )
	{
		_m_alMsgList.Add( _msgInfo );
	}
	
	public WCGChatDataInfo popMsg()
	{
		// Null entries are removed and skipped, so a null return means the queue is empty.
		while ( _m_alMsgList.Count > 0 )
		{
			WCGChatDataInfo msg = _m_alMsgList[0];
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
