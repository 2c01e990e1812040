/// <summary>
/// ACTOR_2117 is used as it stands; NONE is 0.
/// </summary>
public enum EWCGActorSpecialType
{
    NONE,
    MECHINE,
    HUGE,
    UNDEAD,
    SUMMON,
    ELEMENT,
    ENERGY,
    SOUL,
    NONORGANIC,
    NEUTRAL,
    DRAGON,
    NEED_OP,
    ACTOR_2117
}
