/// <summary>
/// Battle screen input modes; NONE is the default value of a field of this type.
/// </summary>
public enum BattleUIState
{
    NONE,
    TEST,
    PUT_ACTOR,
    PUT_BUILDING,
    PUT_HERO,
    USE_SKILL,
    REPLAY,
    USE_HERO_SKILL,
    USE_BATTLE_REMARK
}
