/// <summary>
/// Ladder statistics buckets; the three race-specific entries apply only to the three-versus-three
/// mode.
/// </summary>
public enum EBattleStastic
{
    LADDER_ONE2ONE_ALL,
    LADDER_TWO2TWO_ALL,
    LADDER_THREE2THREE_ALL,
    LADDER_THREE2THREE_ORC,
    LADDER_THREE2THREE_ELF,
    LADDER_THREE2THREE_DEATH,
    BATTLE_C
}
