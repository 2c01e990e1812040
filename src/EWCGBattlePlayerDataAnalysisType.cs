/// <summary>
/// Per-player battle statistics, numbered 0 to 7.
/// </summary>
public enum EWCGBattlePlayerDataAnalysisType
{
    ACTOR_KILL,
    HERO_KILL,
    HERO_DIE,
    KILL_DRAGON,
    TOWER_SCORE,
    BATTLE_SCORE,
    SKILL_BREAK_DOWN,
    SKILL_BE_BREAK_DOWN
}
