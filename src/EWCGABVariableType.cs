/// <summary>
/// Sources for a scripted variable's value; NONE is 0.
/// </summary>
public enum EWCGABVariableType
{
    NONE,
    NUM,
    RND,
    AB_VALUE,
    POS_CS_C,
    TS_COST
}
