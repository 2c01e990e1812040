using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

// 作战科技tab项
public class WCGGGUIMonoCommonBattleTechnologyTabItem : _AALBasicUIWndMono
{
    /// <summary>
    /// The location and technology type pick which stationed area this tab shows.
    /// </summary>
    public GameObject btnSelect;
    public EWCGActorLocation locationType;
    public int recommend_condition;
    public EWCGTechnologyTabType technologyType;
    public Toggle tgeSelect;
}


/// <summary>
/// None and Max bound the real values, so loops over the tabs can run from Self up to but not
/// including Max.
/// </summary>
public enum EWCGTechnologyTabType
{
    None,

    Self,                           // 自己的驻地

    Left,                           // 左侧驻地

    Middle,                         // 中间驻地

    Right,                          // 右侧驻地    

    Max,
}
