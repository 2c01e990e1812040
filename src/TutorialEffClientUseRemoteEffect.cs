/*
 * Tutorial effect that asks the game server to apply a remote effect. It looks up the remote
 * effect reference by the effect's RemoteEffectID and returns if the reference is missing.
 */
using UnityEngine;

public class TutorialEffClientUseRemoteEffect : WCGTutorialEffectDealer {

    public TutorialEffClientUseRemoteEffect() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_USE_R_EFF; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, 
        WCGPlayerVariableVarInfo _varVariableInfo, 
        long _timeline) {

        WCGTutorialEffectClientUseRemoteEffect effectInfo = _effectInfo as WCGTutorialEffectClientUseRemoteEffect;

        WCGRemoteEffectRefObj remoteEffectRefObj = WCGSingleton<WCGRefCoreMgr>.instance.remoteEffectMap.getRef(effectInfo.RemoteEffectID);
        if (remoteEffectRefObj == null) { return; }

        // The request is sent only when the reference's condition holds and WCGCommon.hasItem
        // accepts its cost item list. Otherwise nothing is sent and no error is logged.
        if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(remoteEffectRefObj.condition, null) && 
            WCGCommon.hasItem(remoteEffectRefObj.cost_item_list)) {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_001_BasicOp.make_007_ReqDealRemoteEffecto(0, effectInfo.RemoteEffectID));
        }
    }

}
