/// <summary>
/// NONE is 0; the INS and TAR kinds each have a _POS form right after them.
/// </summary>
public enum EWCGEffectRangeSelectPos
{
    NONE,
    INS,
    INS_POS,
    TAR,
    TAR_POS
}
