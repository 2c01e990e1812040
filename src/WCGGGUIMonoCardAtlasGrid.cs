using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 卡牌列表Grid
/// </summary>
public class WCGGGUIMonoCardAtlasGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCardAtlasItem>
{

}
