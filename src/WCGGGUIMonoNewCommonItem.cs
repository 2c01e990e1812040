/*
 * Item cell holding a parent transform and two asset path infos, one normal and one hero, plus a
 * detail popup parent and show and hide buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoNewCommonItem : _TALUGUIMonoGridItem
{
    public Transform                        itemParent;
    public WCGCommonAssetPathInfo           normalItemAsset;
    public WCGCommonAssetPathInfo           heroItemAsset;

    public RectTransform                parentForWndDetail;            // detail窗口的绑定父亲节点

    public GameObject                   btnShowDetail;                  // 开启详情弹窗按钮
    public GameObject                   btnHideDetail;                  // 隐藏详情弹窗按钮
}
