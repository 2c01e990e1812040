/// <summary>
/// Holds nothing but an empty public constructor.
/// </summary>
public class WCGLSWriter_000_BasicOp
{
    public WCGLSWriter_000_BasicOp()
    {
    }
}
