/// <summary>
/// Tutorial effect that claims an activity reward for one particular step. It looks up the activity
/// by the effect's ActiveteID. It calls dealGetReward on the current step only when the activity
/// and step both exist and the step number equals ActiveteStep. In any other case it returns
/// without doing anything.
/// </summary>
public class TutorialEffClientGetActRewardEffect : WCGTutorialEffectDealer {

    public TutorialEffClientGetActRewardEffect() : base() { }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_GET_ACT_REW; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {
        WCGTutorialEffectClientGetActRewardEffect effectInfo = _effectInfo as WCGTutorialEffectClientGetActRewardEffect;
        WCGActivityInfo activityInfo = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(effectInfo.ActiveteID);
        if (activityInfo == null || activityInfo.curStepInfo == null) { return; }
        if (activityInfo.curStepInfo.step != effectInfo.ActiveteStep) { return; }

        activityInfo.curStepInfo.dealGetReward();
    }

}
