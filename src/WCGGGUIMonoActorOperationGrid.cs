/*
 * Grid view for actor operation items, with a button spacing value and two float scales for the
 * selected and released states; it has no methods of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 操作栏的grid们，包括建筑创建的操作栏
/// </summary>
public class WCGGGUIMonoActorOperationGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoActorOperationItem>
{
    // 按钮最终间距，手机默认大小60*60;
    public int function_bg_width;
    // 最大操作生成(选中时)
    public float maxScale;
    // 最小操作生成(释放时)
    public float minScale;

    /// <summary>
    /// Static, so both strings can be read before any instance exists.
    /// </summary>
    public static string assetPath { get { return "gui/battle.unity3d"; } }
    public static string objName { get { return "actor_operation_grid"; } }
}
