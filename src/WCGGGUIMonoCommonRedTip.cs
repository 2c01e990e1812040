/*
 * Red-dot badge references: the badge rect and the text showing its count.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonRedTip : _AALBasicUIWndMono
{
    public RectTransform rectRedTip;                // 当前的红点节点，其下有数字节点
    public Text textRedTipNum;                      // 当前的数字显示节点
}
