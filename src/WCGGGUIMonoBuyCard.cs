using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 购买卡牌界面
/// </summary>
public class WCGGGUIMonoBuyCard : _AALBasicUIWndMono
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject btnClose;

    /// <summary>
    /// Second close button, placed on the background.
    /// </summary>
    public GameObject btnBkClose;

    //卡牌碎片信息
    public WCGGGUIMonoCardAtlasItem monoCardChip;
    /// <summary>
    /// 可选择数量
    /// </summary>
    public WCGGGUIMonoCommonSelectNum monoSelectNun;

    /// <summary>
    /// Title text of the purchase window.
    /// </summary>
    public Text txtTitle;

    /// <summary>
    /// 已有卡牌数量
    /// </summary>
    public Text txtHasNum;

    /// <summary>
    /// 宝石购买
    /// </summary>
    public GameObject btnBuyUseGem;

    /// <summary>
    /// 卡牌币购买
    /// </summary>
    public GameObject btnBuyUseCardCoin;

    /// <summary>
    /// 展示玩家拥有的货币
    /// </summary>
    public List<WCGGGUIMonoResData> monoResDataList;

    /// <summary>
    /// Text showing the time left until reset.
    /// </summary>
    public Text txtLeftResetTime;
    
    /// <summary>
    /// Loaded from the game GUI bundle under this object name.
    /// </summary>
    public static string assetPath { get { return "gui/game_gui.unity3d"; } }
    public static string objName { get { return "win_buy_card"; } }
}
