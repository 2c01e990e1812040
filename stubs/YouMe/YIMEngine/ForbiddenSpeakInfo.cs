// Stand-in for YouMe's IM SDK (YIMEngine.ForbiddenSpeakInfo): a ban on speaking in a room (the game asks for none). The game only names it in its
// listeners' signatures.
namespace YIMEngine
{
    public class ForbiddenSpeakInfo
    {
    }
}
