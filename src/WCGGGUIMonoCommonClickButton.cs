using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 收藏面板的收藏区按钮的类
public class WCGGGUIMonoCommonClickButton : _TALUGUIMonoGridItem
{
    // 自身响应按钮的响应响应
    public GameObject btnSelect;
    
    // 按钮显示为texture类型时的图片
    public RawImage tex_icon;

    // 按钮显示为image类型时的图片
    public Image icon;
    
    // 当前按钮的名字
    public Text txtName;
}
