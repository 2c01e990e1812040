/*
 * Registers the basic-op and login-op dealers for incoming login-server protocols.
 */
using PelneVia;

public class WCGLSProtocolDispather : ALBasicProtocolDispather
{
    public WCGLSProtocolDispather()
        : base()
    {
        RegProtocol(new WCGLSMainDealer_000_BasicOp());
        RegProtocol(new WCGLSMainDealer_001_LoginOp());
    }
}
