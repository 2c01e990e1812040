/*
 * Holds only a list of ResourceAnalysisItemData entries for one player's resource view.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.EventSystems;
//资源数据
public class WCGGGUIMonoPlayerResourceDataWnd : _AALBasicUIWndMono {
    public List<ResourceAnalysisItemData> resourceDataList;
}
