/*
 * Season record bar with overall count and win rate texts and a list of season items. Two
 * serializable row types list ranked records keyed by statistic type and casual records keyed by a
 * casual id. Each row has count and win rate texts.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[System.Serializable]
public class WCGGGUIPlayerDetailsRankRecordData
{
    public EBattleStastic rankType;
    public Text totalCount;
    public Text winRate;
}

[System.Serializable]
public class WCGGGUIPlayerDetailsCasualRecordData
{
    public long casualId;
    public Text totalCount;
    public Text winRate;
}

public class WCGGGUIMonoPlayerDetailsSeasonRecordBar : _AALBasicUIWndMono
{
    public Text totalCount;
    public Text winRate;

    // 赛季记录
    public List<WCGGGUIMonoPlayerDetailsSeasonRecordItem> seasonItemList;

    // 排位
    public List<WCGGGUIPlayerDetailsRankRecordData> rankItemList;

    // 匹配
    public List<WCGGGUIPlayerDetailsCasualRecordData> casualItemList;
}
