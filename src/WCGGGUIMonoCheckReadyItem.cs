/*
 * One player slot in the ready check: a player icon and three pairs of GameObject lists. Each pair
 * is set by one method, which passes its bool to the first list and the negation to the second.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoCheckReadyItem : _AALBasicUIWndMono{
    public WCGGGUIMonoPlayerIcon playerIcon;
    public List<GameObject> selfShowList;
    public List<GameObject> enemyShowList;
    public List<GameObject> selfCampList;
    public List<GameObject> enemyCampList;

    public List<GameObject> readyShowGoList;
    public List<GameObject> notReadyShowGoList;

    /// <summary>
    /// For example, setSelfShow(true) passes true for selfShowList and false for enemyShowList.
    /// </summary>
    public void setSelfShow(bool _self)
    {
        ALUGUICommon.setGameObjEnable(selfShowList, _self);
        ALUGUICommon.setGameObjEnable(enemyShowList, !_self);
    }

    /// <summary>
    /// Same pattern for camp markers: selfCampList gets _self and enemyCampList gets !_self.
    /// </summary>
    public void setSlefCampShow(bool _self)
    {
        ALUGUICommon.setGameObjEnable(selfCampList, _self);
        ALUGUICommon.setGameObjEnable(enemyCampList, !_self);
    }

    /// <summary>
    /// setReady(false) passes false for readyShowGoList and true for notReadyShowGoList.
    /// </summary>
    public void setReady(bool _ready)
    {
        ALUGUICommon.setGameObjEnable(readyShowGoList, _ready);
        ALUGUICommon.setGameObjEnable(notReadyShowGoList, !_ready);
    }

}
