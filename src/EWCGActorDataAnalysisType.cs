/// <summary>
/// Each counted stat is paired with its BE_ or received form, given or taken, in adjacent values.
/// </summary>
public enum EWCGActorDataAnalysisType
{
    ACTOR_PRODUCE_NUM,
    ACTOR_GOLD_COST,
    ACTOR_ROUGH_COST,
    HEAL,
    /// <summary>
    /// BEDODGE comes before DODGE, while CRIT comes before BECRIT, so the pair order is not the
    /// same in every pair.
    /// </summary>
    BEDODGE,
    DODGE,
    CRIT,
    BECRIT,
    NORMAL_ATTACK,
    BE_NORMAL_ATTACK,
    PARRY_DAMAGE,
    BE_PARRY_DAMAGE,
    SHIELD_OFFSET,
    BE_SHIELD_OFFSET,
    REMOVE_BLOOD,
    BE_REMOVE_BLOOD,
    /// <summary>
    /// TOTALDAMAGE and DAMAGE, and TOTALINJURED and INJURED, are separate values in these pairs.
    /// </summary>
    TOTALDAMAGE,
    DAMAGE,
    TOTALINJURED,
    INJURED,
    LEVEL,
    ACTOR_RELIVE_NUM,
    /// <summary>
    /// Counts shown as they are (not in hundredths): uses of the first skill, times knocked out.
    /// </summary>
    SKILL_1_USE_TIMES,
    FAINT
}
