/// <summary>
/// Finished is 0, so an uninitialised task state reads as finished.
/// </summary>
public enum EGrowUpTaskState
{
    Finished,
    Cur,
    NoFinish
}
