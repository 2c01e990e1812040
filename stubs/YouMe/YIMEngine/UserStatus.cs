// Stand-in for YouMe's IM SDK (YIMEngine.UserStatus): whether a user is logged in to the IM
// service.
namespace YIMEngine
{
    public enum UserStatus
    {
        STATUS_ONLINE = 0,
        STATUS_OFFLINE = 1,
    }
}
