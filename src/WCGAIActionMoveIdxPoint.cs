/*
 * Moves the actor to one of its indexed map points: read stores the index, and each run resolves
 * it through the actor and asks the path component to walk there.
 */
using System;

public class WCGAIActionMoveIdxPoint : _AWCGBasicAIAction {
    private int _m_iPointIdx;

    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.MOV_IDX;
        }
    }
    public override bool needShowEnemyView {
        get {
            return false;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        if (_tarInfo == null || !_tarInfo.enable()) {
            return EWCGAIActionRes.FAIL;
        }
        // An index the actor cannot resolve gives null and the action fails.
        DLMapPos destPos = _ai.actor.getPosByIndex(_m_iPointIdx);
        if (Object.ReferenceEquals(null, destPos)) {
            return EWCGAIActionRes.FAIL;
        }
        // Zero stop distance means the actor walks onto the point itself; a started move reports
        // DEAL_SUC, still in progress, and this action never reports DONE_SUC.
        if (_ai.ActorPath.MoveToPos(destPos, WCGFloatValue.zero, _timeline)) {
            return EWCGAIActionRes.DEAL_SUC;
        } else {
            return EWCGAIActionRes.FAIL;
        }
    }

    public static WCGAIActionMoveIdxPoint read(String _infoStr) {
        WCGAIActionMoveIdxPoint re = new WCGAIActionMoveIdxPoint();
        try {
            re._m_iPointIdx = Int32.Parse(_infoStr);
            return re;
        } catch (Exception) {
            UnityEngine.Debug.LogError("Error Format for AI Action - MOV_IDX_POINT example: enum:point_Idx, Error Str: " + _infoStr);
            return null;
        }
    }

}
