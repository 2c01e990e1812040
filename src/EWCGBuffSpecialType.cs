/// <summary>
/// The only value is SHIELD (0).
/// </summary>
public enum EWCGBuffSpecialType
{
    SHIELD
}
