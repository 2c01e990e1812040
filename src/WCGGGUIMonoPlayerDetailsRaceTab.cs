using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 玩家详情界面中的种族标签
/// </summary>
public class WCGGGUIMonoPlayerDetailsRaceTab : WCGGGUIMonoCommonTab
{
    //种族 Race ID
    public long raceId;
    
    //阵容 ID
    public long teamId;
}
