/// <summary>
/// NONE is 0.
/// </summary>
public enum EWCGBloodNoOpView
{
    NONE,
    ALL,
    BLOOD
}
