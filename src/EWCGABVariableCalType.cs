/// <summary>
/// Arithmetic applied to a scripted variable; NONE is 0 and applies nothing.
/// </summary>
public enum EWCGABVariableCalType
{
    NONE,
    ADD,
    SUB,
    MUL,
    DIV,
    MAX,
    MIN
}
