/*
 * Singleton that keeps one WCGLiveData per EWCGLiveCompetitionType and links the live screen to
 * the server. chgCompetitionType and chgCurPageLiveInfoWithType send elite battle record requests;
 * they raise Requseting(true) and set _m_bIsRequest. When the server answers, refreshLiveInfo
 * stores the page, raises ChgCompetitionTpye with the current page data, raises Requseting(false)
 * and clears the flag. Records are found by ID across all types; reqPlayRecord checks the record's
 * battle data version before asking WCGBattleRecordMgr for playback. Vote results update a record
 * and raise onLiveVotedNumChanged only when setVotedNum reports true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZALSALIO.p003_NormalOp;

public class WCGLiveMgr : WCGSingleton<WCGLiveMgr>
{
    /// <summary>
    /// Receives the current page, the maximum page, that page's records and the competition type
    /// whenever the shown page changes.
    /// </summary>
    System.Action<int, int, List<WCGLiveInfo>, EWCGLiveCompetitionType> _m_aChgCompetitionTpye;

    /// <summary>
    /// 向服务器请求，状态改变
    /// </summary>
    System.Action<bool> _m_aRequesting;

    /// <summary>
    /// 不同赛制下对应的精彩信息
    /// </summary>
    List<WCGLiveData> _m_lLiveDate;

    /// <summary>
    /// Set while a request sent here is waiting for refreshLiveInfo; only chgCompetitionType checks
    /// it.
    /// </summary>
    private bool _m_bIsRequest;

    /// <summary>
    /// Shared scratch fields: the lookup helpers overwrite them, so any value left in them only
    /// reflects the last lookup.
    /// </summary>
    private WCGLiveInfo _m_dTempLiveInfo;
    private WCGLiveData _m_dTempLiveData;

    public WCGLiveMgr()
    {
        _m_lLiveDate = new List<WCGLiveData>(Enum.GetValues(typeof(EWCGLiveCompetitionType)).Length);
        // Each index from 0 to count-1 is cast to the enum, so lookup by type finds only enum
        // values in that range.
        for (int i = 0; i < Enum.GetValues(typeof(EWCGLiveCompetitionType)).Length; i++)
        {
            _m_lLiveDate.Add(new WCGLiveData((EWCGLiveCompetitionType)i));
        }
        _m_aChgCompetitionTpye = null;
        _m_aRequesting = null;
        this.onLiveVotedNumChanged = null;
    }

    public System.Action<int, int, List<WCGLiveInfo>, EWCGLiveCompetitionType> ChgCompetitionTpye
    {
        get { return _m_aChgCompetitionTpye; }
        set { _m_aChgCompetitionTpye = value; }
    }

    public System.Action<bool> Requseting
    {
        get { return _m_aRequesting; }
        set { _m_aRequesting = value; }
    }

    /// <summary>
    /// 更新精彩对局信息
    /// </summary>
    public void refreshLiveInfo(int _type, int curpage, int _totalPage, List<ZALSALIO_EliteBattleRecordInfo> _elitBattleRecordInfo)
    {
        if (_elitBattleRecordInfo == null)
        {
            return;
        }

        _m_dTempLiveData = _getLiveDataWithType((EWCGLiveCompetitionType)_type);
        if (_m_dTempLiveData != null)
        {
            _m_dTempLiveData.addnewLiveInfo(curpage, _totalPage, _elitBattleRecordInfo);
        }
        if (_m_aChgCompetitionTpye != null)
        {
            // curInfoList is read here, which also slices the page and sets the current page
            // again.
            _m_aChgCompetitionTpye.Invoke(_m_dTempLiveData.CurPageIndex, _m_dTempLiveData.MaxPageIndex, _m_dTempLiveData.curInfoList, (EWCGLiveCompetitionType)_type);
        }
        if (_m_aRequesting != null)
        {
            _m_aRequesting.Invoke(false);
        }
        _m_bIsRequest = false;
    }

    private WCGLiveData _getLiveDataWithType(EWCGLiveCompetitionType _type)
    {
        if (_m_lLiveDate == null)
        {
            return null;
        }
        // Returns the first entry whose type matches; null entries are skipped.
        for (int i = 0; i < _m_lLiveDate.Count; i++)
        {
            _m_dTempLiveData = _m_lLiveDate[i];
            if (_m_dTempLiveData == null)
            {
                continue;
            }
            if (_m_dTempLiveData.LiveCompetitionType == _type)
            {
                return _m_dTempLiveData;
            }
        }
        return null;
    }

    public WCGLiveInfo getLiveInfoWithID(long _liveID)
    {
        if (_m_lLiveDate == null)
        {
            return null;
        }
        for (int i = 0; i < _m_lLiveDate.Count; i++)
        {
            _m_dTempLiveData = _m_lLiveDate[i];
            if (_m_dTempLiveData == null)
            {
                continue;
            }
            // Null placeholder slots for pages not loaded yet are skipped; the first record with
            // the ID, in any type, is returned.
            for (int j = 0; j < _m_dTempLiveData.LiveInfoList.Count; j++)
            {
                _m_dTempLiveInfo = _m_dTempLiveData.LiveInfoList[j];
                if (_m_dTempLiveInfo == null)
                {
                    continue;
                }
                if (_m_dTempLiveInfo.LiveID == _liveID)
                {
                    return _m_dTempLiveInfo;
                }
            }
        }
        return null;
    }
    #region Click Evnet
    /// <summary>
    /// 改变当前玩法类型
    /// </summary>
    /// <param name="_type">玩法类型</param>
    /// <param name="page">页数</param>
    public void chgCurPageLiveInfoWithType(EWCGLiveCompetitionType _type, int page = 0)
    {
        _m_dTempLiveData = _getLiveDataWithType(_type);
        if (_m_dTempLiveData == null)
        {
            return;
        }

        // A page of zero or less shows the cached current page without a server round trip. A
        // positive page always sends a request, even if one is already waiting.
        if (page <= 0)
        {
            if (_m_aChgCompetitionTpye != null)
            {
                _m_aChgCompetitionTpye.Invoke(_m_dTempLiveData.CurPageIndex, _m_dTempLiveData.MaxPageIndex, _m_dTempLiveData.curInfoList, _type);
            }
            return;
        }
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_003_PlayerOp.make_016_ReqEliteBattleRecords
            (
            (int)_type, page, WCGGGUIWndLive.instance.ShowCount
            )
            );

        if (_m_aRequesting != null)
        {
            _m_aRequesting.Invoke(true);
        }
        _m_bIsRequest = true;
    }

    /// <summary>
    /// 改变赛制(模式)类型
    /// </summary>
    public void chgCompetitionType(EWCGLiveCompetitionType _type)
    {
        _m_dTempLiveData = _getLiveDataWithType(_type);
        if (_m_dTempLiveData == null)
        {
            return;
        }

        //分配第一页赛制信息信息
        if (_m_bIsRequest == false)
        {
            WCGGSClientListener.sendMsgByLog(
                WCGGSWriter_003_PlayerOp.make_016_ReqEliteBattleRecords
                (
                (int)_m_dTempLiveData.LiveCompetitionType,
                1, WCGGGUIWndLive.instance.ShowCount
                )
                );
            if (_m_aRequesting != null)
            {
                _m_aRequesting.Invoke(true);
            }
            _m_bIsRequest = true;
        }
    }

    /// <summary>
    /// 获取精彩记录
    /// </summary>
    public void reqPlayRecord(long _recordID)
    {
        _m_dTempLiveInfo = getLiveInfoWithID(_recordID);
        if (_m_dTempLiveInfo == null)
        {
            return;
        }

        // Playback is refused with a tip when the record's battle data version differs from
        // general.battle_data_version_num in the loaded reference data.
        if (_m_dTempLiveInfo.BattleDataVersionNum != WCGSingleton<WCGRefCoreMgr>.instance.general.battle_data_version_num)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGLanguageSqlite.instance.GetLanguage("#*battle_data_not_match"));
            return;
        }

        _m_dTempLiveInfo.IsShow = true;
        WCGSingleton<WCGBattleRecordMgr>.instance.reqBattlePlayerRecord(_recordID);

    }

    /// <summary>
    /// 增加播放次数
    /// </summary>
    public void addViewCount(long _recordID)
    {
        _m_dTempLiveInfo = getLiveInfoWithID(_recordID);
        if(_m_dTempLiveInfo != null)
        {
            _m_dTempLiveInfo.addViewCount();
        }
    }

    #endregion
    #region 点赞

    public Action<WCGLiveInfo> onLiveVotedNumChanged;
    /// <summary>
    /// 返回点赞自己更新的信息
    /// </summary>
    public void retVoteEliteBattleRecord(long _liveID, int _votedNum)
    {
        WCGLiveInfo _info = this.getLiveInfoWithID(_liveID);

        // The callback fires only for a known record whose setVotedNum returns true.
        if (_info != null && _info.setVotedNum(_votedNum) && this.onLiveVotedNumChanged != null)
        {
            this.onLiveVotedNumChanged(_info);
        }
    }


    public void reqVoteEliteBattleRecord(long _liveID)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_038_ReqVoteEliteBattleRecord(_liveID));
    }
    #endregion

}
