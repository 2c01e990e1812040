/// <summary>
/// ADD is 0 and is the default.
/// </summary>
public enum EWCGAudioChgType
{
    ADD,
    REDUCE
}
