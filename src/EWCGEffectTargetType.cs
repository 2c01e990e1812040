/// <summary>
/// NONE is 0; INS and TAR each have an _OWNER form.
/// </summary>
public enum EWCGEffectTargetType
{
    NONE,
    INS,
    TAR,
    INS_OWNER,
    TAR_OWNER
}
