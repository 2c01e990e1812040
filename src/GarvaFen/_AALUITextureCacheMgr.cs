using System;
using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Textures of the windows by index, each loaded once from its asset bundle and kept while a
    /// window asks for it. The subclass says where a texture index lives.
    /// addTexture hands the texture to the delegate, at once when loaded and otherwise once its
    /// load ends (a missing texture gives null). removeLoadTextureReq withdraws a request, and
    /// releaseUnusedTexture drops the textures that no request holds any more.
    /// </summary>
    public abstract class _AALUITextureCacheMgr
    {
        protected class ALUITextureCacheInfo
        {
            public Texture texture;
            public bool isLoading;
            public bool isLoaded;
            public int reqCount;
            public List<Action<Texture>> waitDelegateList = new List<Action<Texture>>();
        }

        private Dictionary<long, ALUITextureCacheInfo> _m_dTextureInfoMap = new Dictionary<long, ALUITextureCacheInfo>();

        //////////////////////////////////////////////////////////////////////////
        protected abstract ALResourceCore _resourceCore { get; }
        protected abstract string _getAssetPath(int _mainId, int _subId);
        protected abstract string _getObjName(int _mainId, int _subId);

        //////////////////////////////////////////////////////////////////////////
        public void addTexture(ALBasicResIndexInfo _indexInfo, Action<Texture> _delegate)
        {
            if (null == _indexInfo) return;

            long texIdx = ALCommon.mergeInt(_indexInfo.mainId, _indexInfo.subId);
            ALUITextureCacheInfo info = null;
            if (!_m_dTextureInfoMap.TryGetValue(texIdx, out info))
            {
                info = new ALUITextureCacheInfo();
                _m_dTextureInfoMap.Add(texIdx, info);
            }
            info.reqCount++;

            if (info.isLoaded)
            {
                if (null != _delegate) _delegate(info.texture);
                return;
            }

            if (null != _delegate) info.waitDelegateList.Add(_delegate);
            // Only the first request of an index starts its load.
            if (info.isLoading) return;
            info.isLoading = true;

            int mainId = _indexInfo.mainId;
            int subId = _indexInfo.subId;
            ALResourceCore curResCore = _resourceCore;
            if (null == curResCore)
            {
                _setTextureLoaded(info, null);
                return;
            }
            curResCore.loadAsset(_getAssetPath(mainId, subId), (bool _isSuc, ALAssetBundleObj _assetObj) =>
            {
                Texture loadedTexture = null;
                if (_isSuc && null != _assetObj)
                {
                    loadedTexture = _assetObj.load(_getObjName(mainId, subId)) as Texture;
                }
                if (null == loadedTexture)
                {
                    Debug.LogError("Load texture: " + _getAssetPath(mainId, subId) + " object: " + _getObjName(mainId, subId) + " fail!");
                }
                _setTextureLoaded(info, loadedTexture);
            });
        }

        /// <summary>
        /// Withdraws one request of the index; a delegate still waiting for the load is not called.
        /// </summary>
        public void removeLoadTextureReq(ALBasicResIndexInfo _indexInfo, Action<Texture> _delegate)
        {
            if (null == _indexInfo) return;

            ALUITextureCacheInfo info = null;
            if (!_m_dTextureInfoMap.TryGetValue(ALCommon.mergeInt(_indexInfo.mainId, _indexInfo.subId), out info))
            {
                return;
            }
            if (info.reqCount > 0) info.reqCount--;
            info.waitDelegateList.Remove(_delegate);
        }

        /// <summary>
        /// Drops every loaded texture that no request holds; one still loading stays.
        /// </summary>
        public void releaseUnusedTexture()
        {
            List<long> unusedList = new List<long>();
            foreach (KeyValuePair<long, ALUITextureCacheInfo> pair in _m_dTextureInfoMap)
            {
                if (pair.Value.reqCount <= 0 && pair.Value.isLoaded)
                {
                    unusedList.Add(pair.Key);
                }
            }
            for (int i = 0; i < unusedList.Count; ++i)
            {
                _m_dTextureInfoMap.Remove(unusedList[i]);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        protected void _setTextureLoaded(ALUITextureCacheInfo _info, Texture _texture)
        {
            _info.texture = _texture;
            _info.isLoading = false;
            _info.isLoaded = true;

            List<Action<Texture>> doneList = _info.waitDelegateList;
            _info.waitDelegateList = new List<Action<Texture>>();
            for (int i = 0; i < doneList.Count; ++i)
            {
                doneList[i](_texture);
            }
        }
    }
}
