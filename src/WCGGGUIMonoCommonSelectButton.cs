/*
 * Settings grid item that can appear either as a toggle or as an icon, so it holds both sets of
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 设置页面中的元素节点类
public class WCGGGUIMonoCommonSelectButton : _TALUGUIMonoGridItem
{
    // 按钮显示为toggle类型时的按钮
    public GameObject btnSelect;
    public Toggle tgeSelect;

    //当前按钮的文字
    public Text txtTogBg;
    public Text txtTogCheckMark;

    // 按钮显示为image类型时的图片
    public RawImage icon;
    public Image  imgIcon;
}
