// Stand-in for YouMe's IM SDK (YIMEngine.ServerZone): the region of the IM service to use.
namespace YIMEngine
{
    public enum ServerZone
    {
        China = 0,
    }
}
