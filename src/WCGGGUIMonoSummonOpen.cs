/*
 * Summon opening window: book and card parents, drag and skip controls, a share view, and layout
 * data for each card count. GetPosInfoByCardNum returns the first non-null layout whose num equals
 * the requested card count. It returns null if the list is null or nothing matches, so callers
 * must handle counts that have no layout.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using System;

/// <summary>
/// Layout for a given card count: a start position and a list of target positions.
/// </summary>
[Serializable]
public class WCGGGUISummonCardNumToPosInfo
{
    public int num;
    public RectTransform posInit;
    public List<RectTransform> posTargetList;
}

public class WCGGGUIMonoSummonOpen : _AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }
    
    public static string objName
    {
        get
        {
            return "win_summon_open";
        }
    }
    public RectTransform parentBook;
    public RectTransform parentCard;
    public List<WCGGGUISummonCardNumToPosInfo> cardNumToPosInfoList;
    public float speed_rate_fly_card;
    public float interval_time_fly_card;
    public float duration_open_book_anim;
    
    public GameObject btnSkipOpenBook;
    public GameObject btnClose;
    public GameObject goOpenTip;
    public GameObject goDragRect;
    public GameObject goDragTail;
    public RectTransform posDragTail;
    public WCGGGUIMonoCommonShare share;

    public WCGGGUISummonCardNumToPosInfo GetPosInfoByCardNum(int _cardNum)
    {
        if(cardNumToPosInfoList == null)
        {
            return null;
        }

        for(int i = 0;i < cardNumToPosInfoList.Count;i++)
        {
            if(cardNumToPosInfoList[i] != null && cardNumToPosInfoList[i].num == _cardNum)
            {
                return cardNumToPosInfoList[i];
            }
        }

        return null;
    }
}
