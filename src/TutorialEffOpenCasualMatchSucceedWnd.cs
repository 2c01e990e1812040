/*
 * Tutorial effect that shows the match-succeeded view of the dummy match addition scene. It looks
 * up the dungeon reference by the effect's dungeonId and passes it to enterMatchSucceedView.
 */
using UnityEngine;

public class TutorialEffOpenCasualMatchSucceedWnd : WCGTutorialEffectDealer {

    public TutorialEffOpenCasualMatchSucceedWnd() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.OPEN_MATCH_SUCCEED_CASUAL; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectTutorialOpenMatchSucceedCasual effectInfo = _effectInfo as WCGTutorialEffectTutorialOpenMatchSucceedCasual;

        WCGDungeonRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(effectInfo.dungeonId);
        // An unknown dungeonId logs an error and opens no view.
        if (refObj == null) {
            Debug.LogError("can not find dungeon Ref where dungeonId: " + effectInfo.dungeonId);
            return;
        }

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.enterMatchSucceedView(refObj);
    }
}
