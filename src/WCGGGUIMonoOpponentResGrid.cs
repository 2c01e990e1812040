/*
 * Holds a grid of opponent result items, each showing a player name and three result items for
 * human, gold and rough.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 对局方回合制玩家部队战绩信息项
/// </summary>
public class WCGGGUIMonoOpponentResGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoOpponentResItem>
{
}

/// <summary>
/// 对局方回合制玩家部队战绩信息项
/// </summary>
public class WCGGGUIMonoOpponentResItem : _AALBasicUIWndMono
{
  public Text txtPlayerName;
  public WCGGGUIMonoCommonBattleResItem monoHumanRes, monoGoldRes, monoRoughRes;
}
