/*
 * Builds a cycle of selectable races plus a final "random race" entry, and steps through it each
 * time the common select control fires. It reports the chosen race id through ChangeRaceAction.
 * setSelect sets the starting point from a team member's current race. _onSelectItem does nothing
 * until setEnable(true) and setSelect have both run. init must run first to fill the list.
 */
using System;
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;


/// <summary>
/// Holds one entry in the race cycle: its position, its translated name and its race id. The random
/// entry uses race id 0.
/// </summary>
public class RaceInfo
{
    private Int32 _m_iIndex;
    private string _m_sRaceitemName;
    private long _m_lRaceID;

    public RaceInfo(Int32 _index, string _str, long _raceID)
    {
        _m_iIndex = _index;
        _m_sRaceitemName = _str;
        _m_lRaceID = _raceID;
    }
    public Int32 Index
    {
        get { return _m_iIndex; }
    }

    public string RaceitemName
    {
        get
        {
            return _m_sRaceitemName;
        }
    }

    public long RaceID
    {
        get
        {
            return _m_lRaceID;
        }
    }
}

public class WCGGGUIWndSelectRace : _AWCGGGUIWndCommonSelectChgItem
{
    private List<RaceInfo> _m_lAllItemNameList;
    public System.Action<long> ChangeRaceAction;
    private bool _m_bEnable;
    private WCGTeamMemberInfo _m_wTeamMemberInfo;
    /// <summary>
    /// Holds the current position in _m_lAllItemNameList. It is set by setSelect and moved forward
    /// by _onSelectItem.
    /// </summary>
    private Int32 _m_selectIndx;
    public WCGGGUIWndSelectRace( WCGGGUIMonoCommonSelectChgItem _wnd)
        : base(_wnd)
	{
        _m_lAllItemNameList = new List<RaceInfo>();
        ChangeRaceAction = null;
        _m_bEnable = false;
	}

    public void init()
    {
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.raceList.Count; i++)
        {
            var _raceData = WCGSingleton<WCGRefCoreMgr>.instance.raceList[i];
            // Only races marked can_be_random_select are listed, in the order they appear in
            // raceList.
            if (_raceData == null || (!_raceData.can_be_random_select))
            {
                continue;
            }
            // The index is the list count before the add, so the indexes are 0, 1, 2 and so on,
            // with no gaps.
            _m_lAllItemNameList.Add(new RaceInfo((Int32)_m_lAllItemNameList.Count, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_raceData.race_name), _raceData.raceId));
        }
        
        // The random-race choice always goes last, with race id 0.
        _m_lAllItemNameList.Add(new RaceInfo((Int32)_m_lAllItemNameList.Count, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*randomrace"), 0));

        hideWnd();
    }

    public void setSelect( WCGTeamMemberInfo _teamMemberInfo)
    {
        if (null == _teamMemberInfo)
        {
            return;
        }

        _m_wTeamMemberInfo = _teamMemberInfo;

        // A member set to random race is mapped to id 0, so it matches the random entry, or any
        // earlier entry that also has id 0.
        long raceId = _teamMemberInfo.IsRandomRace ? 0 : _teamMemberInfo.AIRaceID;
		
		_m_selectIndx = _m_lAllItemNameList.FindIndex(delegate(RaceInfo item){return (item.RaceID == raceId);});

        // If no entry matches, the earlier index is kept and the shown text is not refreshed.
        if(_m_selectIndx < 0)
            return;
        _showTxtShow();
    }


    public override string _getText()
    {
        if(null == _m_lAllItemNameList)
        {
            return null;
        }
        // Reads by list position, which relies on setSelect having set a valid index.
        return _m_lAllItemNameList[_m_selectIndx].RaceitemName;
    }

    public void setEnable(bool _enable)
    {
        _m_bEnable = _enable;
    }


    protected override void _onSelectItem()
    {
        if (!_m_bEnable || _m_wTeamMemberInfo == null)
        {
            return;
        }

        if (null == _m_lAllItemNameList)
        {
            return;
        }

		// Moves forward one entry and wraps from the random entry back to the first race. The
		// callback gets the race id, with 0 meaning random.
		if (_m_selectIndx == _m_lAllItemNameList.Count - 1)
		{
			_m_selectIndx = 0;
		}
		else
		{
			_m_selectIndx ++;
		}

        if (null != ChangeRaceAction)
        {
            ChangeRaceAction(getRcaeIfno(_m_selectIndx).RaceID);
        }
        
    }

    /// <summary>
    /// 获得种族信息
    /// </summary>
    /// <param name="_index">种族索引</param>
    /// <returns></returns>
    private RaceInfo getRcaeIfno(Int32 _index)
    {
        if (null == _m_lAllItemNameList)
        {
            return null;
        }
        RaceInfo _info = null;
        for (Int32 i = 0; i < _m_lAllItemNameList.Count; i++)
        {
            _info = _m_lAllItemNameList[i] as RaceInfo;
            if (null == _info)
            {
                continue;
            }
            if (_info.Index == _index)
            {
                return _info;
            }
        }

        return null;
    }
}
