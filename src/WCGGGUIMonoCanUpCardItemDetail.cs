/*
 * Detail grid item for an upgradeable card. It holds references to a nested card item view,
 * property and resource grids, three buttons, and a chip count text and slider. Its one method
 * looks up the state-info entry whose state matches a requested EWCGCradItemState.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCanUpCardItemDetail : _TALUGUIMonoGridItem
{
    public GameObject canUpCardItem;
    public WCGGGUIMonoCanUpCardItem monoUpCard;
    public WCGGGUIMonoCardPropertyGrid monoPropertyGrid;
    public GameObject btnClose;
    public GameObject btnComfirm;
    public GameObject btnQuit;
    public WCGGGUIMonoCardDetailResGrid monoCardDetailResGrid;

    public Text chipNumberText;
    public Slider chipSlider;
    public List<WCGGGUIMonoCardInfoItemStateInfo> cardStateInfoList;

    /// <summary>
    /// Scans cardStateInfoList in list order and skips null entries. The first match wins if states
    /// repeat, and null comes back when nothing matches. A null list itself throws on the Count
    /// access.
    /// </summary>
    public WCGGGUIMonoCardInfoItemStateInfo getCardItemStateInfo(EWCGCradItemState _state)
    {
        for(int i=0;i<cardStateInfoList.Count;++i)
        {
            if(cardStateInfoList[i] == null)
            {
                continue;
            }
            if(cardStateInfoList[i].state == _state)
            {
                return cardStateInfoList[i];
            }
        }
        return null;
    }

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }

    public static string objName
    {
        get { return "win_can_up_card_detail"; }
    }

    #endregion
}
