/// <summary>
/// Scripted-behaviour actions, numbered in declaration order starting from NONE at 0.
/// </summary>
public enum EWCGABActionType
{
    NONE,
    CREATE_BUILDING,
    CREATE_BUILDING_LVL,
    CHANGE_PRODUCE_ACTOR,
    CHANGE_PRODUCE_ACTOR_LVL,
    DEPLOY_SOLDIER,
    DEPLOY_SOLDIER_FARTHEST,
    DEPLOY_SOLDIER_ATTACKED,
    DEPLOY_SOLDIER_POSES,
    DEPLOY_HERO,
    DEPLOY_HERO_FARTHEST,
    DEPLOY_HERO_POSES,
    EXEC_OPERATION,
    EXEC_OPERATION_RND,
    EXEC_OPERATION_RND_CS,
    USE_HERO_SKILL,
    USE_HERO_SKILL_AVAILABLE,
    RELIVE_HERO,
    USE_TEAM_SKILL,
    USE_TEAM_SKILL_EVENT_POS,
    /// <summary>
    /// CREATE_HOUSE sits between the team-skill entries, so its value is 20, not one past the end
    /// of the building group.
    /// </summary>
    CREATE_HOUSE,
    /// <summary>
    /// USE_TEAM_SKILL_COUNT_MAX (21) and PICK_UP_TEAM_SKILL (22) come after CREATE_HOUSE, so the
    /// team-skill values are not contiguous.
    /// </summary>
    USE_TEAM_SKILL_COUNT_MAX,
    PICK_UP_TEAM_SKILL
}
