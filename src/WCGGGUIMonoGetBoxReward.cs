/*
 * Box reward window view: a title, a close button and two reward grids, plus an inspector-set
 * firstGridShowMaxCount.
 */
using UnityEngine;
using GarvaFen;
public class WCGGGUIMonoGetBoxReward : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public WCGGGUIMonoBoxRewardItemGrid monoFirstRewardGrid;
    public int firstGridShowMaxCount;
    public WCGGGUIMonoBoxRewardItemGrid monoSecondRewardGrid;
    public UnityEngine.UI.Text txtTitle;
}
