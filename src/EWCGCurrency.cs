/// <summary>
/// NONE is 0; AREAN_SOUL keeps its spelling as it stands.
/// </summary>
public enum EWCGCurrency
{
    NONE,
    GEM,
    CARD_COIN,
    SILVER,
    P_EXP,
    NORMAL_TICKET,
    SUPER_TICKET,
    BATTLE_SCORE,
    ACTIVE_SCORE,
    ACHIEVE_SCORE,
    GUILD_COIN,
    GUILD_DONATE_POINT,
    SUMMON_SCORE,
    ARENA_COIN,
    AREAN_SOUL
}
