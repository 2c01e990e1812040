/*
 * Grid item for one head icon. It holds a select button, an animation, two images, and lists of
 * objects for the selected, in-use and lock states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

//头像
public class WCGGGUIMonoCommonHeadIconItem : _TALUGUIMonoGridItem {

    public GameObject btnSelect;
    public Animation IconAnimation;

    //只有选中的时候才出现的游戏对象
    public List<GameObject> selectShowGo;

    //头像正在使用
    public List<GameObject> beUseShowGo;

    //头像已经解锁
    public List<GameObject> beLockedShowGo;

    public RawImage imgArms;
    //头像背景
    public RawImage iconBgk;
}
