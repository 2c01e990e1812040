namespace GarvaFen
{
    /// <summary>
    /// Held by ALResourceDataCore; the game calls nothing on it.
    /// </summary>
    public class ALTexture2DResourceMgr
    {
    }
}
