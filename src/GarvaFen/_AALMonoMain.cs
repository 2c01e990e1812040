using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// The main MonoBehaviour (on the main camera): the one instance the framework reaches through
    /// instance, the UI root that windows are loaded onto, one child node per window layer, and the
    /// frame that deals the mono tasks and reads the input. A subclass that declares Awake or
    /// Update overrides these and calls the base.
    /// </summary>
    public abstract class _AALMonoMain : MonoBehaviour
    {
        private static _AALMonoMain _g_instance = null;
        private static long _g_lObjSerialize = 0;

        /// <summary>
        /// The canvas that holds every window; made on Awake when none is set.
        /// </summary>
        public Canvas fullCanvas;
        /// <summary>
        /// The root rect of the windows (the canvas rect unless set).
        /// </summary>
        public RectTransform uiRootRectTrans;
        /// <summary>
        /// Moves the windows' listed rects in by their notch offsets.
        /// </summary>
        public bool forceLiuHai = false;

        private Dictionary<EALUIWndLayer, RectTransform> _m_dLayerTransMap = new Dictionary<EALUIWndLayer, RectTransform>();
        private List<GraphicRaycaster> _m_lGraphicList = new List<GraphicRaycaster>();

        public static _AALMonoMain instance { get { return _g_instance; } }

        /// <summary>
        /// A number no other call returns (from any thread).
        /// </summary>
        public static long newObjSerialzie()
        {
            return System.Threading.Interlocked.Increment(ref _g_lObjSerialize);
        }

        /// <summary>
        /// The client's version number, compared with the minimum versions set on window parts.
        /// </summary>
        public abstract int curVersionNum { get; }

        /// <summary>
        /// Tells the player that a click was refused because the client is older than the part needs.
        /// </summary>
        public abstract void onClickVersionLowerErr();

        protected virtual void Awake()
        {
            _g_instance = this;

            if (null == fullCanvas)
            {
                GameObject _rootGo = new GameObject("UIRoot", typeof(RectTransform));
                _rootGo.transform.SetParent(transform, false);
                fullCanvas = _rootGo.AddComponent<Canvas>();
                fullCanvas.renderMode = RenderMode.ScreenSpaceCamera;
                fullCanvas.worldCamera = GetComponent<Camera>();
            }
            if (null == uiRootRectTrans)
            {
                uiRootRectTrans = fullCanvas.GetComponent<RectTransform>();
            }
        }

        protected virtual void Update()
        {
            ALInputControl.instance.update();
            ALMonoTaskMgr.instance.dealTasks();
        }

        /// <summary>
        /// Instantiates the window object _objName of the bundle onto the layer's node; returns its
        /// window mono, or null when the bundle has no such object or the object no window mono.
        /// </summary>
        public _AALBasicUIWndMono loadUI(ALAssetBundleObj _assetObj, string _objName, EALUIWndLayer _layer)
        {
            if (null == _assetObj)
            {
                return null;
            }
            return loadUI(_assetObj.load(_objName) as GameObject, _objName, _layer);
        }

        public _AALBasicUIWndMono loadUI(GameObject _prefab, string _objName, EALUIWndLayer _layer)
        {
            if (null == _prefab)
            {
                Debug.LogError("Load UI object: " + _objName + " is missing!");
                return null;
            }

            GameObject _go = Object.Instantiate(_prefab);
            _go.name = _objName;
            _go.transform.SetParent(_getLayerTrans(_layer), false);

            _AALBasicUIWndMono _wnd = _go.GetComponent<_AALBasicUIWndMono>();
            if (null == _wnd)
            {
                ALCommon.releaseGameObj(_go);
                return null;
            }
            return _wnd;
        }

        /// <summary>
        /// A raycaster of a shown window: it takes input while registered.
        /// </summary>
        public void regGraphic(GraphicRaycaster _graphic)
        {
            if (null == _graphic)
            {
                return;
            }
            if (!_m_lGraphicList.Contains(_graphic))
            {
                _m_lGraphicList.Add(_graphic);
            }
            _graphic.enabled = true;
        }

        public void unregGraphic(GraphicRaycaster _graphic)
        {
            if (null == _graphic)
            {
                return;
            }
            _m_lGraphicList.Remove(_graphic);
            _graphic.enabled = false;
        }

        /// <summary>
        /// A screen position (pixels, origin bottom left) in the units of the UI root.
        /// </summary>
        public Vector2 swapUIVector(Vector2 _screenPos)
        {
            Rect _rootRect = uiRootRectTrans.rect;
            return new Vector2(_screenPos.x * _rootRect.width / Screen.width, _screenPos.y * _rootRect.height / Screen.height);
        }

        /// <summary>
        /// The node of a layer under the UI root, made on first use; the nodes stand in the order of
        /// the layers, so a higher layer is drawn over a lower one.
        /// </summary>
        protected RectTransform _getLayerTrans(EALUIWndLayer _layer)
        {
            RectTransform _trans = null;
            if (_m_dLayerTransMap.TryGetValue(_layer, out _trans) && null != _trans)
            {
                return _trans;
            }

            GameObject _layerGo = new GameObject(_layer.ToString(), typeof(RectTransform));
            _trans = _layerGo.GetComponent<RectTransform>();
            _trans.SetParent(uiRootRectTrans, false);
            _trans.anchorMin = Vector2.zero;
            _trans.anchorMax = Vector2.one;
            _trans.offsetMin = Vector2.zero;
            _trans.offsetMax = Vector2.zero;

            int _siblingIdx = 0;
            foreach (KeyValuePair<EALUIWndLayer, RectTransform> _pair in _m_dLayerTransMap)
            {
                if (null != _pair.Value && _pair.Key < _layer)
                {
                    _siblingIdx++;
                }
            }
            _trans.SetSiblingIndex(_siblingIdx);
            _m_dLayerTransMap[_layer] = _trans;
            return _trans;
        }
    }
}
