using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 操作栏的item们，包括建筑创建的操作栏的
/// </summary>
public class WCGGGUIMonoActorOperationItem : _AALBasicUIWndMono
{
    // 按钮
    public GameObject btnOperation;
    // 图标
    public Image icon;
    // 资源们
    public System.Collections.Generic.List<WCGGGUIMonoCommonBattleResItem> monoBattleResItemList;
    // 置灰的组件（图标）
    public System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic> grayImgList;
    // 标题文字
    public Text txtName;
    // 标题文字Go,主要用于界面适配的过程中，盖住图标
    public GameObject goName;
}
