/*
 * Provides one shared, lazily created holder for a texture resource manager and a game-object
 * resource manager, which are built together on first access to Instance.
 */
namespace GarvaFen
{
//ALResourceDataCore
public class ALResourceDataCore
{
    static ALResourceDataCore                           g_instance              = null;

    public ALTexture2DResourceMgr                       textureMgr;
    public ALGameObjectResourceMgr                      gameObjectMgr;

    protected ALResourceDataCore()
    {
        textureMgr                                      = new ALTexture2DResourceMgr();
        gameObjectMgr                                   = new ALGameObjectResourceMgr();
    }

    public static ALResourceDataCore Instance
    {
        get
        {
            // The first access creates the instance, and later calls return that same object.
            if (g_instance == null)
            {
                g_instance = new ALResourceDataCore();
            }
            return g_instance;
        }
    }
};
}
