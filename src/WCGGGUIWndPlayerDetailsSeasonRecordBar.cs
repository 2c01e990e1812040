/*
 * Fills the season record panel with overall totals, one row per past season, and rows per mode
 * for casual and ranked battles. The data comes either from the local player's managers or from
 * another player's info. _onWndInitDone wraps the prefab rows once. showSelfRecord and
 * showOtherRecord then pass their source's basic info and three record lists to separate fillers.
 * Season rows are filled by position and surplus rows are hidden; casual and rank rows are each
 * matched to their record by id or by battle type.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndPlayerDetailsSeasonRecordBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsSeasonRecordBar>
{
    #region Member
    /// <summary>
    /// Filled in prefab order in _onWndInitDone; the season rows are a pool reused by position.
    /// </summary>
    private List<WCGGGUIWndPlayerDetailsSeasonRecordItem>                _m_lSeasonRecordItemList            = new List<WCGGGUIWndPlayerDetailsSeasonRecordItem>();
    private List<WCGGGUIPlayerDetailsRankRecordItem>                     _m_lRankRecordItemList              = new List<WCGGGUIPlayerDetailsRankRecordItem>();
    private List<WCGGGUIWndPlayerDetailsCasualRecordItem>                _m_lCasualRecordItemList            = new List<WCGGGUIWndPlayerDetailsCasualRecordItem>();
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsSeasonRecordBar(WCGGGUIMonoPlayerDetailsSeasonRecordBar _wnd) : base(_wnd) { }

    protected override void _onReset() { }
    /// <summary>
    /// Only the season rows are sub-windows with discard; the casual and rank wrappers are plain
    /// classes, so their lists are only cleared.
    /// </summary>
    protected override void _onDiscard() 
    {
        for (int i = 0; i < _m_lSeasonRecordItemList.Count; ++ i)
        {
            _m_lSeasonRecordItemList[i].discard();
        }
        _m_lSeasonRecordItemList.Clear();
        _m_lRankRecordItemList.Clear();
        _m_lCasualRecordItemList.Clear();
    }
    protected override void _onHideWnd() { }
    protected override void _onShowWnd() { }
    /// <summary>
    /// Each prefab list is wrapped only if it is present and non-empty, and a missing mono skips
    /// everything.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        WCGGGUIWndPlayerDetailsSeasonRecordItem itemWrap            = null;
        if (wnd.seasonItemList != null && wnd.seasonItemList.Count > 0)
        {
            for (int i = 0; i < wnd.seasonItemList.Count; ++ i)
            {
                itemWrap = new WCGGGUIWndPlayerDetailsSeasonRecordItem(wnd.seasonItemList[i]);
                _m_lSeasonRecordItemList.Add(itemWrap);
            }
        }

        WCGGGUIWndPlayerDetailsCasualRecordItem casualItemWrap          = null;
        if (wnd.casualItemList != null && wnd.casualItemList.Count > 0)
        {
            for (int i = 0; i < wnd.casualItemList.Count; ++i)
            {
                casualItemWrap = new WCGGGUIWndPlayerDetailsCasualRecordItem(wnd.casualItemList[i]);
                _m_lCasualRecordItemList.Add(casualItemWrap);
            }
        }

        WCGGGUIPlayerDetailsRankRecordItem  rankItemWrap                = null;
        if (wnd.rankItemList != null && wnd.rankItemList.Count > 0)
        {
            for (int i = 0; i < wnd.rankItemList.Count; ++i)
            {
                rankItemWrap = new WCGGGUIPlayerDetailsRankRecordItem(wnd.rankItemList[i]);
                _m_lRankRecordItemList.Add(rankItemWrap);
            }
        }
    }

    /// <summary>
    /// For the local player, totals come from the player manager and the three record lists from
    /// the record manager.
    /// </summary>
    public void showSelfRecord()
    {
        _setBasicInfo(WCGSingleton<WCGPlayerMgr>.instance.playerInfo);
        _setSeasonItem(WCGSingleton<WCGPlayerRecordMgr>.instance.playerSeasonRankDataList);
        _setCasualItem(WCGSingleton<WCGPlayerRecordMgr>.instance.playerCasualRecordDataList);
        _setRankItem(WCGSingleton<WCGPlayerRecordMgr>.instance.playerRankRecordDataList);
    }

    public void showOtherRecord(OtherPlayerInfo _otherInfo)
    {
        _setBasicInfo(_otherInfo);
        _setSeasonItem(_otherInfo.playerSeasonRankDataList);
        _setCasualItem(_otherInfo.playerCasualRecordDataList);
        _setRankItem(_otherInfo.playerRankRecordDataList);
    }

    /// <summary>
    /// Totals come from the victory, fail and draw counters. The rate always has one decimal: 7
    /// wins, 2 fails and 1 draw give 10 and "70.0%", and zero games give "0.0%".
    /// </summary>
    private void _setBasicInfo(PlayerBaseInfo _baseInfo)
    {
        long win                    = _baseInfo[EWCGPlayerParam.TOTALVICTORY];
        long lose                   = _baseInfo[EWCGPlayerParam.TOTALFAIL];
        long draw                   = _baseInfo[EWCGPlayerParam.TOTALDOGFALL];

        long count                  = win + lose + draw;
        ALUGUICommon.setLabelTxt(wnd.totalCount, count);

        float winRate               = (count > 0 ? win * 1.0f / count : 0f) * 100f;
        ALUGUICommon.setLabelTxt(wnd.winRate, winRate.ToString("0.0") + "%");
    }

    /// <summary>
    /// A null list leaves the season rows as they were.
    /// </summary>
    private void _setSeasonItem(List<WCGPlayerSeasonRankData> _dataList)
    {
        
        if (_dataList == null)
        {
            return;
        }

        // When there are more seasons than prefab rows, an error is logged and no row is updated
        // or hidden.
        if (_dataList.Count > _m_lSeasonRecordItemList.Count)
        {
            Debug.LogError("错误：赛季Item预制数量不足");
            return;
        }
        // Record i goes to row i and that row is shown; rows past the data count are hidden. For
        // example, 2 records and 5 rows show rows 0 and 1 and hide rows 2 to 4.
        for (int i = 0; i < _dataList.Count; ++i)
        {
            _m_lSeasonRecordItemList[i].setSeasonItem(_dataList[i]);
            _m_lSeasonRecordItemList[i].showWnd();
        }

        for (int i = _dataList.Count; i < _m_lSeasonRecordItemList.Count; ++i)
        {
            _m_lSeasonRecordItemList[i].hideWnd();
        }
    }

    /// <summary>
    /// Each row takes the first record whose casual id equals the row's id. A row with no match
    /// gets null and shows zero, and records with no row are ignored. A null list leaves the rows
    /// unchanged.
    /// </summary>
    private void _setCasualItem(List<WCGPlayerCasualRecordData> _dataList)
    {
        if (_dataList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lCasualRecordItemList.Count; ++i)
        {
            WCGPlayerCasualRecordData data = null;
            for (int j = 0; j < _dataList.Count; j++)
            {
                if (_dataList[j].casualId == _m_lCasualRecordItemList[i].casualId)
                {
                    data = _dataList[j];
                    break;
                }
            }
            _m_lCasualRecordItemList[i].setItem(data);
        }
    }

    /// <summary>
    /// Same matching as the casual rows, comparing each record's battle type with each row's rank
    /// type.
    /// </summary>
    private void _setRankItem(List<WCGPlayerRankRecordData> _dataList)
    {
        if (_dataList == null)
        {
            return;
        }
        for (int i = 0; i < _m_lRankRecordItemList.Count; ++i )
        {
            WCGPlayerRankRecordData data = null;
            for (int j = 0; j < _dataList.Count; j++)
            {
                if (_dataList[j].battleType == _m_lRankRecordItemList[i].rankType)
                {
                    data = _dataList[j];
                    break;
                }
            }
            _m_lRankRecordItemList[i].setItem(data);
        }
    }
    #endregion
}
