/*
 * Record row: a statistic type with its total count and win rate texts.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsRaceRecordItem : _AALBasicUIWndMono
{
    public EBattleStastic stasticType;
    public Text totalCount;
    public Text winRate;
}
