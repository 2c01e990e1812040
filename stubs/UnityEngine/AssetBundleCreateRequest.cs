// Stand-in for the Unity engine (UnityEngine.dll): the request of a bundle being loaded (done at
// once).
namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly AssetBundle _m_abBundle;

        internal AssetBundleCreateRequest(AssetBundle _bundle)
        {
            _m_abBundle = _bundle;
        }

        public AssetBundle assetBundle { get { return _m_abBundle; } }
    }
}
