/*
 * Holds a player's honor display: a list pairing each settlement honor type with the objects that
 * show it, plus an object that reacts to clicks.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoBattlePlayerHonor : _AALBasicUIWndMono
{
  public List<WCGGGUIMonoHonorShowItem> honorShowList;
  //点击界面触发跳转界面
  public GameObject clickGo;
}

[Serializable]
public class WCGGGUIMonoHonorShowItem
{
  //荣誉类型枚举
  public EWCGBattleSettlementHonor selttementHonorType;
  //显示对应荣誉GO图
  public List<GameObject> showGoList;
}
