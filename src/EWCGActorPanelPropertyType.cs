/// <summary>
/// Most stats are a flat value followed at once by a _PER value, so the flat value of each pair
/// falls on an odd number.
/// </summary>
public enum EWCGActorPanelPropertyType
{
    NONE,
    HP,
    HP_PER,
    SP,
    SP_PER,
    ATK,
    ATK_PER,
    POW,
    POW_PER,
    ARMOR,
    ARMOR_PER,
    MAGIC_ARMOR,
    MAGIC_ARMOR_PER,
    ARMOR_IGNORE,
    ARMOR_IGNORE_PER,
    MAGIC_ARMOR_IGNORE,
    MAGIC_ARMOR_IGNORE_PER,
    HEALED,
    HEALED_PER,
    /// <summary>
    /// The REDUCE entries pair with _RATE, not _PER, but keep the same flat-then-rate order.
    /// </summary>
    DMG_REDUCE,
    DMG_REDUCE_RATE,
    PHYS_REDUCE,
    PHYS_REDUCE_RATE,
    MAGIC_REDUCE,
    MAGIC_REDUCE_RATE,
    /// <summary>
    /// ATK_SPEED has no percent partner, so from MOVE_SPEED on the flat members fall on even
    /// numbers and the odd-value rule no longer holds.
    /// </summary>
    ATK_SPEED,
    MOVE_SPEED,
    MOVE_SPEED_PER,
    HP_STEAL,
    HP_STEAL_PER,
    CRIT_V,
    CRIT_PER,
    CRIT_DEF_V,
    CRIT_DEF_PER,
    CRIT_DMG_PER,
    CRIT_DMG_DEF_PER,
    DODGE_V,
    DODGE_PER,
    HIT_V,
    HIT_PER,
    /// <summary>
    /// The names starting with an underscore are used as they stand.
    /// </summary>
    _ATTACK_INTERVAL,
    _ATTACK_RANGE,
    _TARGET_TYPE_LIST,
    SUMMON_TIME,
    DEPLOY_TIME
}
