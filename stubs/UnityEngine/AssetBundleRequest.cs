// Stand-in for the Unity engine (UnityEngine.dll): the request of an asset loaded from a bundle
// (done at once).
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object _m_oAsset;

        internal AssetBundleRequest(Object _asset)
        {
            _m_oAsset = _asset;
        }

        public Object asset { get { return _m_oAsset; } }
    }
}
