/// <summary>
/// The _IDX and _CD forms sit next to their base kinds: SKILL is 1, SKILL_IDX 2, SKILL_CD 3,
/// SKILL_CD_IDX 4.
/// </summary>
public enum EWCGAIActionType
{
    NONE,
    SKILL,
    SKILL_IDX,
    SKILL_CD,
    SKILL_CD_IDX,
    SPECIAL,
    MOV_IDX,
    EFFECT,
    EFFECT_ID,
    PRINT
}
