/*
 * Tutorial effect that sends a BEGIN_FIGHT_EQUITABLE window message. The effect's
 * equitableArenaType is its single argument, and any response is left to whatever receives that
 * message.
 */
using LitJson;

public class TutorialEffBeginFightEquitable : WCGTutorialEffectDealer {

    public TutorialEffBeginFightEquitable() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.BEGIN_FIGHT_EQUIT_ARENA; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectTutorialBeginFightEquitArena effectInfo = _effectInfo as WCGTutorialEffectTutorialBeginFightEquitArena;

        WinMsg.SendMsg(WinMsgType.BEGIN_FIGHT_EQUITABLE, new object[] { effectInfo.equitableArenaType });
    }
}
