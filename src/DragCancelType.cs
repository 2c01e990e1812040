/// <summary>
/// NONE is declared last here, so it is 6 and not the default value 0, which is TEAM_SKILL.
/// </summary>
public enum DragCancelType
{
    TEAM_SKILL,
    DRAG_BUILDING,
    HERO_SKILL,
    PUT_ACTOR,
    PUT_HERO,
    MARK,
    NONE
}
