/// <summary>
/// Unit kinds; MINERAL (1) and UNBUILTMINERAL (17) are separate values.
/// </summary>
public enum EWCGActorUnitType
{
    NONE,
    MINERAL,
    CORPSE,
    CITY,
    MAIN_BUILDING,
    TOWER_BUILDING,
    STRONGHOLD,
    CREEPS,
    MINERALBUILDING,
    HEROBUILDING,
    ROUGH_FACTORY,
    HOUSE,
    BOW_TOWER,
    FRAMER,
    /// <summary>
    /// BUILDING_CORPSE (14) is a different value from CORPSE (2).
    /// </summary>
    BUILDING_CORPSE,
    MAGIC,
    ARMY,
    UNBUILTMINERAL
}
