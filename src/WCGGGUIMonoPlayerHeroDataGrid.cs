using UnityEngine;
using GarvaFen;
using WCGPB;
using UnityEngine.EventSystems;
using GuideModelPB;


//列表显示
public class WCGGGUIMonoPlayerHeroDataGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoPlayerHeroDataWnd> {
}
