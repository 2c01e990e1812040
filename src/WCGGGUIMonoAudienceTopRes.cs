/*
 * Holds the WCGGGUIMonoAudienceOpponentResItem defined above, a list of objects to show and a
 * view-change button object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoAudienceTopRes: _AALBasicUIWndMono {
    public WCGGGUIMonoAudienceOpponentResItem monoOpponentResItem;
    public List< GameObject > TeamViewSeeShowList;
    public GameObject btnChgView;

}//WCGGGUIMonoAudienceTopRes
