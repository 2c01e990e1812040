/*
 * Chapter tab with a click button, a Lv.n name text and object lists for the selection highlight
 * and the lock.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoNewPVETab : _AALBasicUIWndMono {

    //点击对应的标签时候的处理入口
    public GameObject clickBtn;

    //挑选选中时候的高亮
    public List<GameObject> selectGO;

    //玩家未解锁时候的锁
    public List<GameObject> lockGO;

    //对应标签的 Lv.n 文本
    public Text tabName;

}
