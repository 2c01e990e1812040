using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 兵种选择
/// </summary>
public class WCGGGUIMonoPlayerRaceSettingGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoRaceSettingItem> {

    //默认的种族ID,在复用的时候用来设置其他点击之后右边面板的显示值
    public long defaultRaceID;

    //先默认显示几行
    public int defaultShowNum;

}
