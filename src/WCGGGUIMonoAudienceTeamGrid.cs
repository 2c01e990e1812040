/*
 * A container of WCGGGUIMonoAudienceTeamItem entries that also keeps a view-change button and a
 * list of objects to show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;



public class WCGGGUIMonoAudienceTeamGrid: _TALUGUIMonoContainerWnd< WCGGGUIMonoAudienceTeamItem > {
    public GameObject  CampViewChgBtn;
    public List< GameObject > TeamViewSeeShowList;
}//WCGGGUIMonoAudienceTeamGrid
