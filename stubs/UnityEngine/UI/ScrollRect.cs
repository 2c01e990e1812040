// Stand-in for the Unity engine (UnityEngine.dll): a UI scroll view. The normalized positions
// (0..1; 0 is the left and the bottom) are where the content's rect lies within the viewport's
// (the scroll view's own rect when no viewport is set), as Unity computes them; setting one moves
// the content. A move of the content calls onValueChanged with the normalized position.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }

        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        RectTransform _view { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        public float horizontalNormalizedPosition
        {
            get { return _get(0); }
            set { _set(0, value); }
        }

        public float verticalNormalizedPosition
        {
            get { return _get(1); }
            set { _set(1, value); }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        void _changed()
        {
            m_OnValueChanged.Invoke(new Vector2(_get(0), _get(1)));
        }

        // The content's and the view's min corner and size on an axis, in the view's space.
        bool _bounds(int _axis, out float _contentMin, out float _contentSize, out float _viewMin, out float _viewSize)
        {
            _contentMin = _contentSize = _viewMin = _viewSize = 0f;
            RectTransform view = _view;
            if (m_Content == null || view == null)
                return false;
            Rect vr = view.rect;
            Rect cr = m_Content.rect;
            Vector3 a = view.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMin, cr.yMin, 0f)));
            Vector3 b = view.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMax, cr.yMax, 0f)));
            _contentMin = Mathf.Min(a[_axis], b[_axis]);
            _contentSize = Mathf.Abs(b[_axis] - a[_axis]);
            _viewMin = _axis == 0 ? vr.xMin : vr.yMin;
            _viewSize = _axis == 0 ? vr.width : vr.height;
            return true;
        }

        float _get(int _axis)
        {
            float cMin, cSize, vMin, vSize;
            if (!_bounds(_axis, out cMin, out cSize, out vMin, out vSize))
                return 0f;
            if (cSize <= vSize)
                return vMin > cMin ? 1f : 0f;
            return (vMin - cMin) / (cSize - vSize);
        }

        void _set(int _axis, float _value)
        {
            float cMin, cSize, vMin, vSize;
            if (!_bounds(_axis, out cMin, out cSize, out vMin, out vSize))
                return;
            float offset = (vMin - _value * (cSize - vSize)) - cMin;
            if (Mathf.Abs(offset) < 1E-04f)
                return;
            Vector3 local = m_Content.localPosition;
            local[_axis] += offset;
            m_Content.localPosition = local;
            _changed();
        }
    }
}
