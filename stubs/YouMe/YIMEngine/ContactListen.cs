// Stand-in for YouMe's IM SDK (YIMEngine.ContactListen): told the results of user queries.
namespace YIMEngine
{
    public interface ContactListen
    {
        void OnGetUserInfo(ErrorCode code, string userID, IMUserInfo userInfo);
        void OnQueryUserStatus(ErrorCode code, string userID, UserStatus status);
    }
}
