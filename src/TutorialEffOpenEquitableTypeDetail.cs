/*
 * Tutorial effect that sends an OPEN_EQUITABLE_TYPE_DETAIL window message. The effect's
 * equitableArenaType is its only argument, and any view opening is left to whatever receives that
 * message.
 */
using LitJson;

public class TutorialEffOpenEquitableTypeDetail : WCGTutorialEffectDealer {

    public TutorialEffOpenEquitableTypeDetail() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.OPEN_EQUIT_TYPE_DETAIL; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectTutorialOpenEquitArenaTypeDetail effectInfo = _effectInfo as WCGTutorialEffectTutorialOpenEquitArenaTypeDetail;

        WinMsg.SendMsg(WinMsgType.OPEN_EQUITABLE_TYPE_DETAIL, new object[] { effectInfo.equitableArenaType });
    }
}
