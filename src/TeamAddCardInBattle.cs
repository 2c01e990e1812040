/// <summary>
/// Adds a card with a configured id and level to the effect target's team during battle.
/// </summary>
public class TeamAddCardInBattle : EffectDealer
{
    public TeamAddCardInBattle() : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.ADD_CARD;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectTeamAddCardInBattle eff = _effectInfo as WCGEffectTeamAddCardInBattle;
        // A different effect info type returns without adding a card.
        if(eff == null)
        {
            return;
        }

        // The card id and level come from the effect info, and the timeline stamps the addition.
        effectTarget.BelongTeam.addNewCard(eff.cardID, eff.cardLevel,_timeline);
    }
}
