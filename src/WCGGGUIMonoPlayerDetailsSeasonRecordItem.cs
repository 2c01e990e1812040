/*
 * Season record row: season number, rank text and grade icon.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPlayerDetailsSeasonRecordItem : _TALUGUIMonoGridItem
{
    public Text seasonNum;
    public Text seasonRank;
    public WCGGGUIMonoGradeIcon gradeIcon;
}
