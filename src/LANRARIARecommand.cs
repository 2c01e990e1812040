/*
 * Wraps a friend-recommendation message in the shared friend base info; sorting puts the latest
 * addTime first and, on a tie, the larger uid first.
 */
using System;
using UnityEngine;


public class LANRARIARecommand : WCGFriendBaseInfo,System.IComparable<LANRARIARecommand>
{
	public LANRARIARecommand(ZALSALIO.p007_FriendOp.ZALSALIO_007_004_Inner_RetReCommandItem _data):base(_data.getInfo())
	{
	}

	public LANRARIARecommand(ZALSALIO.p007_FriendOp.ZALSALIO_007_032_OnAddNewRecommend _data):base(_data.getInfo())
	{
	}

	public int CompareTo(LANRARIARecommand other)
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
