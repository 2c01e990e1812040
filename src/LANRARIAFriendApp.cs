/*
 * Wraps a friend-application message in the shared friend base info; sorting puts the latest
 * addTime first and, on a tie, the larger uid first.
 */
using System;
using UnityEngine;


public class LANRARIAFriendApp : WCGFriendBaseInfo,System.IComparable<LANRARIAFriendApp>
{
	public LANRARIAFriendApp(ZALSALIO.p007_FriendOp.ZALSALIO_007_002_Inner_FriendAppItem _data):base(_data.getInfo())
	{
	}

	public LANRARIAFriendApp(ZALSALIO.p007_FriendOp.ZALSALIO_007_031_OnAddNewApp _data):base(_data.getInfo())
	{
	}
	

	public int CompareTo(LANRARIAFriendApp other)
	{
		int result = other.addTime.CompareTo(addTime);
		if(result == 0)
		{
			//uid大的在前
			result = other.uId.CompareTo(_m_lUid);
		}
		
		return result;
	}

}
