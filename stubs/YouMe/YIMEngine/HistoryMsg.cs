// Stand-in for YouMe's IM SDK (YIMEngine.HistoryMsg): a message of a history query (the game makes none). The game only names it in its
// listeners' signatures.
namespace YIMEngine
{
    public class HistoryMsg
    {
    }
}
