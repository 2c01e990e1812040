// Stand-in for YouMe's IM SDK (YIMEngine.ReconnectListen): told about reconnecting. The stand-in's
// service never drops the connection and the game sets no such listener, so nothing is told.
namespace YIMEngine
{
    public interface ReconnectListen
    {
    }
}
