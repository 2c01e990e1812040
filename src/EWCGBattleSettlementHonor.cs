/// <summary>
/// NONE_1 to NONE_10 fill the values 9 to 18.
/// </summary>
public enum EWCGBattleSettlementHonor
{
    PUSH_TOWER,
    KILL_ALL,
    KILL_HERO,
    HURT,
    DEFENSE,
    RESOURCE,
    HEAL,
    MVP,
    RESOURCE_ROUGH,
    NONE_1,
    NONE_2,
    NONE_3,
    NONE_4,
    NONE_5,
    NONE_6,
    NONE_7,
    NONE_8,
    NONE_9,
    NONE_10
}
