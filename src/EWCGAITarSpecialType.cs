/// <summary>
/// Fixed targets for AI; CACHE_POS is the last value, 5.
/// </summary>
public enum EWCGAITarSpecialType
{
    NONE,
    SELF,
    SELF_POS,
    OWNER,
    BIRTH_POS,
    CACHE_POS
}
