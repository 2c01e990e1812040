/*
 * Multi-select filter window holding its item grid, a close button and an extra-item count.
 */
using UnityEngine;
using GarvaFen;

// 多选项筛选框-所设计的窗口
public class WCGGGUIMonoCommonSelectItem : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonSelectItemGrid selectItemGrid;

    // 其他的项，用来表示只有一个选择的情况下显示[-]部分
    public int elseSelectItemCount;

    public GameObject closeBtn;
}
