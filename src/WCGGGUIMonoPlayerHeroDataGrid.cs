using UnityEngine;
using GarvaFen;
using UnityEngine.EventSystems;


//列表显示
public class WCGGGUIMonoPlayerHeroDataGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoPlayerHeroDataWnd> {
}
