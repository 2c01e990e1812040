using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 加载进度；
/// </summary>
public class WCGGGUIMonoOpponentItemLoadingProgress : _AALBasicUIWndMono
{
    //进度滑块；
    public RectTransform progressSlide;
    //进度信息
    public Text progressTxt;
}
