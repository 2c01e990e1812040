using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A loaded asset bundle. ALResourceCore unloads it once its load delegates have run, unless it
    /// was made static (staticAssetBundle), in which case it stays loaded for later loads.
    /// </summary>
    public class ALAssetBundleObj
    {
        private string _m_sIdx;
        private AssetBundle _m_abAssetBundle;
        private bool _m_bIsStatic;

        public ALAssetBundleObj(string _idx, AssetBundle _assetBundle)
        {
            _m_sIdx = _idx;
            _m_abAssetBundle = _assetBundle;
            _m_bIsStatic = false;
        }

        /// <summary>
        /// The bundle's path, as loadAsset was given it.
        /// </summary>
        public string idx { get { return _m_sIdx; } }
        public AssetBundle assetBundle { get { return _m_abAssetBundle; } }
        public bool isStatic { get { return _m_bIsStatic; } }

        public Object load(string _objName)
        {
            if (null == _m_abAssetBundle)
            {
                return null;
            }
            return _m_abAssetBundle.LoadAsset(_objName);
        }

        public void staticAssetBundle()
        {
            _m_bIsStatic = true;
        }

        protected internal void _unload()
        {
            if (null != _m_abAssetBundle)
            {
                _m_abAssetBundle.Unload(false);
            }
        }
    }
}
