/// <summary>
/// Request with no fields; only its type identifies what is asked.
/// </summary>
public class WCGGC2SDK_003_001_ReqIsUsePlatformPayWnd
{
    public WCGGC2SDK_003_001_ReqIsUsePlatformPayWnd()
    {
    }
}
