/*
 * Tutorial effect that opens the matching view of the dummy match addition scene, using the
 * effect's countdown in seconds. The view can optionally be tied to a dungeon and a step index.
 */
using LitJson;

public class TutorialEffOpenMatchingWnd : WCGTutorialEffectDealer {

    public TutorialEffOpenMatchingWnd() : base() {
    }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.OPEN_MATCHING; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectTutorialOpenMatching effectInfo = _effectInfo as WCGTutorialEffectTutorialOpenMatching;

        // A dungeonId of zero means no dungeon, so only the countdown is passed.
        if (effectInfo.dungeonId == 0) {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.enterSceneMatchingView(effectInfo.countTimeSec);
        } else {
            WCGDungeonRefObj dungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(effectInfo.dungeonId);
            // The dungeon overload is used only when the dungeon exists and executeNextStepIndex
            // is non-zero. For example, dungeonId 5 with index 0 falls back to the countdown-only
            // view.
            if (dungeonRefObj != null && effectInfo.executeNextStepIndex != 0) {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.enterSceneMatchingView(effectInfo.countTimeSec, dungeonRefObj, effectInfo.executeNextStepIndex);
            } else {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.enterSceneMatchingView(effectInfo.countTimeSec);
            }
        }
    }
}
