using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

//头像列表
public class WCGGGUIMonoHeadIconGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCommonHeadIconItem> {

    //退出按钮
    public GameObject returnBtm;
    //确定按钮
    public GameObject comfirmBtn;
}
