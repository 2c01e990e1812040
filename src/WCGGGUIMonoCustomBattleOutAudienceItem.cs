/*
 * Out-audience slot with a click button and a head image. Object lists cover display cases such as
 * an empty slot, occupied, self, ready, offline and not ready, plus one list shown in every case.
 * It holds references only.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIMonoCustomBattleOutAudienceItem : _TALUGUIMonoGridItem
{
    // 旁观的按钮
    public GameObject ClickBtn;
    // 头像icon框
    public RawImage head;

    // 没有玩家的时候需要显示的内容
    public List<GameObject> nullPlayerShowList;
    // 没有玩家，且自己是观众的时候需要显示的内容
    public List<GameObject> nullPlayerAndCanNotObShowList;
    // 有玩家的时候需要显示的内容
    public List<GameObject> playerShowList;
    // 自己是该玩家的时候需要显示的内容
    public List<GameObject> selfPlayerShowList;
    // 该玩家准备完毕的时候需要显示的内容
    public List<GameObject> PlayerReadyShowList;
    // 玩家离线的时候该方需要显示的内容
    public List<GameObject> PlayerOffLineShowList;
    // 有人但是没有准备好的时候需要显示的内容
    public List<GameObject> playerNotReadyShowList;
    // 该玩家所有内容都要显示
    public List<GameObject> allShowList;
}
