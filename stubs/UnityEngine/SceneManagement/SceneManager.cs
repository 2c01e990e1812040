// Stand-in for the Unity engine (UnityEngine.dll): loading a scene out of an asset bundle. A
// scene is the object of a loaded bundle named after it (README.md, "Views and data"): a prefab,
// whose copy, named after the scene, is the scene's content. As with Unity's default mode
// (Single), loading a scene destroys the one loaded before, unless DontDestroyOnLoad marked it;
// the objects made outside a loaded scene (the boot scene's) stay. The load finishes at once.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static GameObject _g_goLoadedScene = null;

        // null (with the error logged) when no loaded bundle holds the scene.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            GameObject scene = AssetBundle._findPrefab(sceneName);
            if (scene == null)
            {
                Debug.LogError("Scene '" + sceneName + "' is in no loaded asset bundle");
                return null;
            }
            if (_g_goLoadedScene != null && !_g_goLoadedScene._m_bDontDestroyOnLoad)
                Object.Destroy(_g_goLoadedScene);
            _g_goLoadedScene = Object.Instantiate(scene);
            _g_goLoadedScene.name = sceneName;
            return new AsyncOperation();
        }
    }
}
