/*
 * Holds a grid of player info items, each with a head icon and texts for name, main city level and
 * human count.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 对局方乐园玩家信息
/// </summary>
public class WCGGGUIMonoReplayPlayerInfoGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoReplayPlayerInfoItem>
{
}

/// <summary>
/// 对局方乐园玩家信息item
/// </summary>
public class WCGGGUIMonoReplayPlayerInfoItem : _AALBasicUIWndMono
{
  public WCGGGUIMonoPlayerIcon monoHeadIcon;
  public Text txtPlayerName, txtMainCityLevel, txtHumanNum;
}
