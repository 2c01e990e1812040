using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 在生成操作栏里的，特有的建筑生成操作栏
/// </summary>
public class WCGGGUIMonoCreateBuildingOpBar : _AALBasicUIWndMono
{
    // 选择好建筑是左下角的按钮,选中建筑生成
    public GameObject btnConfirm;

    // 取消按钮
    public GameObject btnCancel;

    // cost的资源，确定不会超过3个，但是期待游戏的丰富发展！
    public System.Collections.Generic.List<WCGGGUIMonoCommonBattleResItem> costResList;

    // 置灰的组件（图标）
    public System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic> grayImgList;

    // 最大操作生成(选中时)
    public float maxScale;

    // 最小操作生成(释放时)
    public float minScale;

    // PVE下显示的；
    public System.Collections.Generic.List<UnityEngine.GameObject> PVEShowList;
}
