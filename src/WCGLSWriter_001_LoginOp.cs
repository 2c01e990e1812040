using WCGGC2LS.p001_BasicOp;

/// <summary>
/// Builds the login server requests of main order 1.
/// </summary>
public static class WCGLSWriter_001_LoginOp
{
    public static WCGGC2LS_001_001_ReqBasicInfo make_001_001_ReqBasicInfo()
    {
        return new WCGGC2LS_001_001_ReqBasicInfo();
    }

    public static WCGGC2LS_001_002_EnterGame make_001_002_EnterGame()
    {
        return new WCGGC2LS_001_002_EnterGame();
    }
}
