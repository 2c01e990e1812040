// Stand-in for YouMe's IM SDK (YIMEngine.LoginListen): told the results of Login and Logout.
namespace YIMEngine
{
    public interface LoginListen
    {
        void OnLogin(ErrorCode errorcode, string strYouMeID);
        void OnLogout();
    }
}
