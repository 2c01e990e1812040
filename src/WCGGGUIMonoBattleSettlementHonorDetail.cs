/*
 * Holds one honor detail entry with its icon, frame texture and description, and a grid of such
 * entries with close and background buttons.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
public class WCGGGUIMonoBattleSettlementHonorDetail : _TALUGUIMonoGridItem
{
  //荣誉图标
  public Image sprite;
  //荣誉头像框
  public RawImage texture;
  //描述
  public Text honorDesc;
}

public class WCGGGUIMonoBattleSettlementHonorDetailGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoBattleSettlementHonorDetail>
{
  public GameObject closeBtn;
  public GameObject BGBtn;

}
