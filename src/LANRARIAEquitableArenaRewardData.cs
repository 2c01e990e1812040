/*
 * Pairs a win count with the items shown as its reward; the reward list is kept as passed in.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;

public class LANRARIAEquitableArenaRewardData
{
	private int _m_dWinNum;
    private List<ItemShowData> _m_lRewardList;

    public LANRARIAEquitableArenaRewardData(int _winNum, List<ItemShowData> _rewardList)
	{
		_m_dWinNum = _winNum;
		_m_lRewardList = _rewardList;
	}
	
	public int WinNum{get {return _m_dWinNum;}}
	public List<ItemShowData> RewardList { get { return _m_lRewardList; } }
}
