/// <summary>
/// Battle command kinds numbered in declaration order, from NONE at 0 to REPLACE_SEAT_ACTOR_DUP_PATH
/// at 31.
/// </summary>
public enum EWCGCommandType
{
    NONE,
    /// <summary>
    /// ACTIVE_SKILL through PUT_BUILDING run 1 to 8; the three PUT_ building kinds are separate
    /// values.
    /// </summary>
    ACTIVE_SKILL,
    EFFECT,
    CLIENT_OP,
    PUT_ACTOR,
    PUT_HERO,
    PUT_PRE_BUILDING,
    PUT_HERO_BUILDING,
    PUT_BUILDING,
    /// <summary>
    /// ADD_PRODUCE and DEL_PRODUCE are 9 and 10, and each cancel command sits right after the
    /// command it undoes.
    /// </summary>
    ADD_PRODUCE,
    DEL_PRODUCE,
    ACTOR_OP,
    CANCEL_OP,
    TIMER_AI,
    UNLOCK_HERO,
    CANCEL_UNLOCK,
    RELIVE_HERO_NOW,
    CANCEL_RELIVE,
    SKILL_TO_ACTOR,
    SKILL_TO_POS,
    EXCHANGE_CARD,
    MINIMAP_REMARK,
    REPLACE_SEAT_ACTOR,
    USE_HERO_SKILL,
    /// <summary>
    /// SURRENDER_OP, ACCEPTSURRENDER_OP and SURRENDER_DONE are separate values, 24, 25 and 30.
    /// </summary>
    SURRENDER_OP,
    ACCEPTSURRENDER_OP,
    SHARE_ACTOR_OP,
    CANCEL_SHARE_ACTOR_OP,
    POS_EFFECT,
    BATTLE_TEAM_ADD_CARD,
    SURRENDER_DONE,
    REPLACE_SEAT_ACTOR_DUP_PATH
}
