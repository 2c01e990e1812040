// Stand-in for YouMe's IM SDK (YIMEngine.IMUserInfo): what the IM service keeps of a user.
namespace YIMEngine
{
    public class IMUserInfo
    {
        public string NickName;
        public string ServerArea;
        public string ServerAreaID;
        public string PlatformID;
        public int Level;
        public int VipLevel;
        public string Extra;
    }
}
