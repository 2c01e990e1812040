/// <summary>
/// AI trigger kinds numbered from NONE at 0; inserting an entry shifts the values of every later
/// entry.
/// </summary>
public enum EWCGAITriggerType
{
    NONE,
    SELF_TRIGGER,
    SET_AI_V,
    CHG_AI_V,
    START_TIMER,
    START_OP,
    SPECIAL,
    SELF_EFFECT,
    PRINT,
    SHOW_NOTICE,
    SHOW_SINGLE_NOTICE,
    ADD_CARD,
    ADD_PRODUCE_CARD,
    SOUND_PLAY,
    /// <summary>
    /// CAMP_WIN through TEAM_LOSE are four consecutive values, 14 to 17.
    /// </summary>
    CAMP_WIN,
    CAMP_LOSE,
    TEAM_WIN,
    TEAM_LOSE,
    SHOW_ADD_NOTICE,
    SUM_T_POS,
    SUM_T_POINT,
    SET_TUTORIAL_DONE,
    SHOW_TXT_NOTICE,
    TEAM_TRIGGER,
    SHOW_TIP,
    CHG_AB_STATE,
    CHG_AB,
    /// <summary>
    /// The SET_ and CHG_ pairs for actor, special actor and battle values run 27 to 32 in
    /// declaration order.
    /// </summary>
    SET_ACTOR_V,
    CHG_ACTOR_V,
    SET_SP_ACTOR_V,
    CHG_SP_ACTOR_V,
    SET_BATTLE_V,
    CHG_BATTLE_V,
    /// <summary>
    /// ADD_CAMP_RES and DEL_CAMP_RES are 33 and 34; RMV_CONTROL is last at 36.
    /// </summary>
    ADD_CAMP_RES,
    DEL_CAMP_RES,
    DO_TUTORIAL,
    RMV_CONTROL
}
