using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using WCGPB;
using UnityEngine.EventSystems;
using GuideModelPB;
//资源数据
public class WCGGGUIMonoPlayerResourceDataWnd : _AALBasicUIWndMono {
    /// <summary>
    /// Holds a list of resource analysis entries.
    /// </summary>
    public List<ResourceAnalysisItemData> resourceDataList;
}
