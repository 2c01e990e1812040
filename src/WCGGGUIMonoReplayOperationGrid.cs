/*
 * Holds the turn operation list: a grid with its own animator, and items each with images, name
 * and description texts, an exit time, object lists for operating and not operating, and resource
 * result items.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 回合操作列表
/// </summary>
public class WCGGGUIMonoReplayOperationGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoReplayOperationItem>
{
  public Animator animator;
}

public class WCGGGUIMonoReplayOperationItem : _TALUGUIMonoGridItem
{
  public Image image;
  public Image sldImage;
  public Animator animator;
  public Text nameText;
  public Text desText;
  public float exitTime;
  public List<GameObject> onOperationingShowList, onNotOperationingShowList;
  public List<WCGGGUIMonoCommonBattleResItem> monoBattleResItemList;
}
