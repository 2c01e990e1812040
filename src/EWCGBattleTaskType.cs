/// <summary>
/// Battle task kinds; NONE is 0.
/// </summary>
public enum EWCGBattleTaskType
{
    NONE,
    CREATE_ACTOR,
    PRODUCE_ARMY,
    DISPATCH_ARMY,
    OPERATION,
    KILL_ENEMY,
    HERO_SKILL,
    TEAM_SKILL,
    GET_SKILL,
    RES_ENOUGH,
    TEAM_V_RNG,
    PRODUCE_ARMY_DONE,
    COMPETELE_RETASK
}
