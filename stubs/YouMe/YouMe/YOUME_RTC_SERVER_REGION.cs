// Stand-in for YouMe's talk SDK (YouMe.YOUME_RTC_SERVER_REGION): the region of the voice service.
namespace YouMe
{
    public enum YOUME_RTC_SERVER_REGION
    {
        RTC_CN_SERVER = 0,
    }
}
