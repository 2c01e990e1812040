/*
 * One seat in the room, with exchange, seat and kick buttons, a name text, a head image and a
 * ready marker. Object lists cover each display case, such as an empty seat, an occupied seat,
 * kickable, ready, offline or not ready. The class holds references only and has no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoCustomBattleAudienceItem:_TALUGUIMonoGridItem
{
    // 驱逐的按钮
    public GameObject exchangeBtn;
    // 安排入座的按钮
    public GameObject seatBtn;
    // 踢出的按钮
    public GameObject kickBtn;
    // 名称文字框
    public Text NameText;
    // 头像icon框
    public RawImage head;
    // 已准备的显示
    public GameObject readyGo;

    // 没有玩家的时候需要显示的内容
    public List<GameObject> nullPlayerShowList;
    // 没有玩家，且自己是观众的时候需要显示的内容
    public List<GameObject> nullPlayerAndCanNotObShowList;
    // 有玩家的时候需要显示的内容
    public List<GameObject> playerShowList;
    // 自己可以踢出去的玩家在该方需要显示的内容
    public List<GameObject> canKickShowList;
    // 自己可以踢出去的玩家在该方需要显示的内容
    public List<GameObject> canExchangeShowList;
    // 该玩家准备完毕的时候需要显示的内容
    public List<GameObject> PlayerReadyShowList;
    // 玩家离线的时候该方需要显示的内容
    public List<GameObject> PlayerOffLineShowList;
    // 有人但是没有准备好的时候需要显示的内容
    public List<GameObject> playerNotReadyShowList;
}
