/*
 * Pairs one opponent resource item with a GameObject list that has the same name as lists in the
 * grid and top-resource views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoAudienceTeamItem: _AALBasicUIWndMono {
    public WCGGGUIMonoOpponentResItem monoOpponentResItem;

    public List< GameObject > TeamViewSeeShowList;
}//WCGGGUIMonoAudienceTeamItem
