/// <summary>
/// NONE is 0.
/// </summary>
public enum EWCGDifficulty
{
    NONE,
    EASY,
    NORMAL,
    CRAZY
}
