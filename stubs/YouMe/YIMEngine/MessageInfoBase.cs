// Stand-in for YouMe's IM SDK (YIMEngine.MessageInfoBase): a message received (the game sends no IM text message, so none comes). The game only names it in its
// listeners' signatures.
namespace YIMEngine
{
    public class MessageInfoBase
    {
    }
}
