/// <summary>
/// Touched is 0, so the default value marks a level as already reached rather than not reached.
/// </summary>
public enum EGrowUpLevelState
{
    Touched,
    Cur,
    NoTouch
}
