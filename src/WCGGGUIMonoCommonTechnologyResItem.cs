/*
 * Grid item for one technology resource: a count text and an icon.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 作战科技资源项
public class WCGGGUIMonoCommonTechnologyResItem : _TALUGUIMonoGridItem
{
    public Text ResNumText;
    public Image ResIcon;
}
