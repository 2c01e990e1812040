/*
 * Technology grid item holding a select button, a name text and a head image, plus lists of
 * objects switched for the not-latest and selected states. It also holds a countdown slider, an
 * animator and a nested resource grid.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIMonoCommonTechnologyItem : _TALUGUIMonoGridItem
{
    public GameObject selectBtn;

    public Text NameText;                                            // 驻地名称
    public Image head;                                               // 头像

    public List<GameObject> beLastHideList;                         // 不是最新的状态下显示的物件

    /// <summary>
    /// The show and hide lists describe the same unselected-to-selected change from both sides.
    /// </summary>
    public List<GameObject> selectShowList;                         // 由未选择变成选择状态的时候容器内需要显示的内容
    public List<GameObject> selectHideList;                         // 由未选择变成选择状态的时候容器内需要隐藏的内容
	
	public Slider progressSlider;									// 倒计时进度条

    public Animator animator;

    public WCGGGUIMonoBattleTechnologyResGrid technologyResGridMono;
}
