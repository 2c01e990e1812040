// Stand-in for YouMe's IM SDK (YIMEngine.ContactsSessionInfo): an entry of the contact list (the game asks for none). The game only names it in its
// listeners' signatures.
namespace YIMEngine
{
    public class ContactsSessionInfo
    {
    }
}
