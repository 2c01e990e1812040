/*
 * Holds one temporary point display: its time, move type and point. tmpShow and clearTmpShow pass
 * the map and move type to pointInfo, and reset clears every field for reuse.
 */
using UnityEngine;

public class WCGBattleTmpShowPointInfo
{
    public long showTimeMS = 0;
    public EWCGMoveType moveType = EWCGMoveType.NONE;
    public WCGPointInfo pointInfo = null;

    public WCGBattleTmpShowPointInfo()
    {

    }

    public void tmpShow(WCGBattleMapMgr _map)
    {
        this.pointInfo.tmpShow(_map, moveType);
    }
    public void clearTmpShow(WCGBattleMapMgr _map)
    {
        this.pointInfo.clearTmpShow(_map, moveType);
    }

    public void reset()
    {
        showTimeMS = 0L;
        moveType = EWCGMoveType.NONE;
        pointInfo = null;
    }
}
