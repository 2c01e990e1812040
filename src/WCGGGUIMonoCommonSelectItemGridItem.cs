/*
 * Filter grid item carrying only its name text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 多选项筛选框-所设计的项目网格
public class WCGGGUIMonoCommonSelectItemGridItem : _TALUGUIMonoGridItem
{
    public Text itemName;       // 项目名称
}
