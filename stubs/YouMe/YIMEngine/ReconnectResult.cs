// Stand-in for YouMe's IM SDK (YIMEngine.ReconnectResult): the result of reconnecting (the stand-in's service never drops the connection). The game only names it in its
// listeners' signatures.
namespace YIMEngine
{
    public class ReconnectResult
    {
    }
}
