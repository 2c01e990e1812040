using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A window over a part of an already loaded prefab (an item, a tab, a panel): it is given its
    /// mono instead of loading one, and is done loading once made (_onWndInitDone runs in the
    /// constructor, before the subclass constructor's body). The part keeps the active state the
    /// prefab gave it until showWnd or hideWnd; the rest (show, hide, reset, delayed textures,
    /// animations) is the window's. discard destroys the part's object.
    /// </summary>
    public abstract class _ATALBasicUISubWnd<T> : _ATALBasicUIWnd<T> where T : _AALBasicUIWndMono
    {
        private T _m_tSubMono;
        private bool _m_bIsShowCalled;

        protected _ATALBasicUISubWnd(T _wnd)
            : base(EALUIWndLayer.NONE)
        {
            _m_tSubMono = _wnd;
            load();
        }

        //////////////////////////////////////////////////////////////////////////
        protected override string _monoAssetPath { get { return null; } }
        protected override string _monoObjName { get { return null; } }
        protected override ALResourceCore _resourceCore { get { return null; } }

        protected override void _loadOp()
        {
            _m_monoWnd = _m_tSubMono;
            _m_rtRectTransform = null == _m_monoWnd ? null : _m_monoWnd.transform as RectTransform;

            _onWndInitDone();
            _setLoadDone();
        }

        //////////////////////////////////////////////////////////////////////////
        public override void showWnd(System.Action _delegate)
        {
            _m_bIsShowCalled = true;
            base.showWnd(_delegate);
        }

        public override void hideWnd(System.Action _delegate)
        {
            // Before the first showWnd the window counts as hidden while the part may be active.
            if (!_m_bIsShowCalled && null != getGameObj()) getGameObj().SetActive(false);
            base.hideWnd(_delegate);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// The screen rect (pixels, origin bottom left) the window's object covers, seen through the
        /// UI camera. False, with an empty rect, when there is no window or it has no rect.
        /// </summary>
        protected bool _structureRect(_IALBasicUIWndInterface _wnd, out Rect _rect)
        {
            _rect = new Rect();

            GameObject curGo = null == _wnd ? null : _wnd.getGameObj();
            RectTransform curRectTrans = null == curGo ? null : curGo.transform as RectTransform;
            if (null == curRectTrans)
            {
                return false;
            }

            Camera uiCamera = (null == _AALMonoMain.instance || null == _AALMonoMain.instance.fullCanvas) ? null : _AALMonoMain.instance.fullCanvas.worldCamera;
            Vector3[] corners = new Vector3[4];
            curRectTrans.GetWorldCorners(corners);
            // Corner 0 is the bottom left, corner 2 the top right.
            Vector2 minPos = RectTransformUtility.WorldToScreenPoint(uiCamera, corners[0]);
            Vector2 maxPos = RectTransformUtility.WorldToScreenPoint(uiCamera, corners[2]);
            _rect = new Rect(Mathf.Min(minPos.x, maxPos.x), Mathf.Min(minPos.y, maxPos.y), Mathf.Abs(maxPos.x - minPos.x), Mathf.Abs(maxPos.y - minPos.y));
            return true;
        }
    }
}
