/// <summary>
/// Blood bar kinds come in a general, friendly and enemy group, each listed as arm, building, hero.
/// </summary>
public enum EWCGBloodBarType
{
    NONE,
    ARM_BLOOD,
    BUILDING_BLOOD,
    HERO_BLOOD,
    FRI_ARM_BLOOD,
    FRI_BUILDING_BLOOD,
    FRI_HERO_BLOOD,
    ENEMY_ARM_BLOOD,
    ENEMY_BUILDING_BLOOD,
    ENEMY_HERO_BLOOD
}
