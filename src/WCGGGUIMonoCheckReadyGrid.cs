/*
 * Ready-check container of player items that also switches between two camp-specific object lists.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIMonoCheckReadyGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCheckReadyItem>{
    public List<GameObject> selfCampShowList;
    public List<GameObject> enemyCampShowList;

    /// <summary>
    /// Passes _isSelfCamp for selfCampShowList and its negation for enemyCampShowList to
    /// ALUGUICommon.setGameObjEnable, so the two lists always get opposite flags.
    /// </summary>
    public void setCmapShow(bool _isSelfCamp)
    {
        ALUGUICommon.setGameObjEnable(selfCampShowList, _isSelfCamp);
        ALUGUICommon.setGameObjEnable(enemyCampShowList, !_isSelfCamp);
    }
}
