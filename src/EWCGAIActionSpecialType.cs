/// <summary>
/// Special AI actions; DEFAULT_ATK and DEFAULT_ATK_OK are separate values, 2 and 3.
/// </summary>
public enum EWCGAIActionSpecialType
{
    NONE,
    MOV_NEXT_POINT,
    DEFAULT_ATK,
    DEFAULT_ATK_OK,
    MOV,
    RND_MOV_OWNER
}
