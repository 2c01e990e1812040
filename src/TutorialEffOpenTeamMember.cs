/// <summary>
/// Tutorial effect that enters the main stage and then registers an init delegate with it. The
/// delegate opens the TEAM_MEMBER view of the main UI scene.
/// </summary>
public class TutorialEffOpenTeamMember : WCGTutorialEffectDealer {

    public TutorialEffOpenTeamMember() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.OPEN_TEAM_MEMBER; }
    }

    private static System.Action clear;
    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo, WCGPlayerVariableVarInfo _varVariableInfo, long _timeline) {

        WCGGStageMain.instance.enterStage();
        WCGGStageMain.instance.regInitDelegate(() => {
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterView(EWCGUIViewType.TEAM_MEMBER);
        });
    }

}
