/*
 * Debug action that logs its configured text as a warning, with the actor's id and Sid, and
 * reports done without looking at the target.
 */
using System;


public class WCGAIActionPrint : _AWCGBasicAIAction {
    private String _m_sText;
    protected WCGAIActionPrint() {
        _m_sText = string.Empty;
    }
    public override EWCGAIActionType actionType {
        get {
            return EWCGAIActionType.SPECIAL;
        }
    }
    public override bool needShowEnemyView {
        get {
            return false;
        }
    }
    protected override EWCGAIActionRes _dealAction(_AWCGAIBasicTarInfo _tarInfo, WCGActorAI _ai, Int32 _deep, Int64 _timeline) {
        UnityEngine.Debug.LogWarning("Actor: " + _ai.actor.ActorRef.id + " Sid: " + _ai.actor.Sid + " Print AI Str: " + _m_sText);
        return EWCGAIActionRes.DONE_SUC;
    }
    public static WCGAIActionPrint read(String _infoStr) {
        WCGAIActionPrint re = new WCGAIActionPrint();
        // The whole remainder is kept as text, colons included, since readAIAction splits only at
        // the first colon.
        re._m_sText = _infoStr;
        return re;
    }
}
