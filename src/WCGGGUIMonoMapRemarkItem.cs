/*
 * Holds a remark item's select button, type and toggle, with drag trigger size ratios that each
 * default to 0.1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;



public class WCGGGUIMonoMapRemarkItem: _AALBasicUIWndMono {

    public GameObject btnSelect;
    //标记类型
    public EWCGMapRemark remarkType;
    //开关
    public Toggle tgeSelect;
    //拖拽触发区域高度比值
    public float dragTriggerHeightRate = 0.1f;
    //拖拽触发区域宽度比值
    public float dragTriggerWidthRate = 0.1f;

}//WCGGGUIMonoMapRemarkItem
