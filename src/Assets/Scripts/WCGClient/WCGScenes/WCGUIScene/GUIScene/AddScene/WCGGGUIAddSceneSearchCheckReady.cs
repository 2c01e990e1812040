
/*
 * Declares an empty internal class in this namespace; it has no members.
 */
namespace Assets.Scripts.WCGClient.WCGScenes.WCGUIScene.GUIScene.AddScene
{
    class WCGGGUIAddSceneSearchCheckReady
    {
    }
}
