/// <summary>
/// NONE is 0 and is no tag.
/// </summary>
public enum EWCGBattleTagType
{
    NONE,
    SMALL,
    BIG
}
