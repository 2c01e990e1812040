/*
 * Bag grid cell with an item icon, new and try tags, a click button, a count text, and normal and
 * highlight objects.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBagGridItem : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoCommonItem item;
    public GameObject tagNew;
    public GameObject tagTry;
    public GameObject clickBtn;
    public Text itemCount;
    public GameObject normal;
    public GameObject highlight;
    /// <summary>
    /// limitCount defaults to 999 unless it is changed in the inspector.
    /// </summary>
    [Tooltip("物品显示数量上限,如:999+")]
    public int limitCount = 999;
}
