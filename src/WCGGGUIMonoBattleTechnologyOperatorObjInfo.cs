/*
 * Detail panel for the chosen technology operation. It holds the name, description, condition
 * texts, confirm button, objects shown or hidden on completion, the resource grid, and the
 * graphics to gray.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTechnologyOperatorObjInfo : _AALBasicUIWndMono {

    public Text curOperationName;
    public Text operationDescribe;
    public List<Text> operationConditionTextInfoList;
    public GameObject btn_confirm;
    public List<GameObject> operationCompleteShowGoList;
    public List<GameObject> operationCompleteHideGoList;
    public WCGGGUIMonoBattleTechnologyResGrid technologyResGridMono;
    public List<MaskableGraphic> grayImgList;
}
