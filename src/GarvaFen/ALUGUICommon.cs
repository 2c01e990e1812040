using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// Helpers the windows use on their UI parts. Every call ignores a null part, so a part missing
    /// from a prefab only leaves that part unset. A part given as a component acts on the object
    /// the component sits on.
    /// </summary>
    public static class ALUGUICommon
    {
        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// The object a part names: the game object itself, or the one a component sits on.
        /// </summary>
        private static GameObject _getGameObj(UnityEngine.Object _obj)
        {
            GameObject curGo = _obj as GameObject;
            if (null != curGo) return curGo;

            Component curComponent = _obj as Component;
            return null == curComponent ? null : curComponent.gameObject;
        }

        public static void setGameObjEnable(this UnityEngine.Object _obj, bool _enable)
        {
            GameObject curGo = _getGameObj(_obj);
            if (null == curGo) return;

            // Only a change is applied, so an object already in that state gets no
            // OnEnable/OnDisable call.
            if (curGo.activeSelf != _enable)
            {
                curGo.SetActive(_enable);
            }
        }
        public static void setGameObjEnable(this UnityEngine.Object _obj)
        {
            setGameObjEnable(_obj, true);
        }
        public static void setGameObjEnable(this List<GameObject> _goList, bool _enable)
        {
            if (null == _goList) return;

            for (int i = 0; i < _goList.Count; ++i)
            {
                setGameObjEnable(_goList[i], _enable);
            }
        }

        public static void setGameObjDisable(this UnityEngine.Object _obj)
        {
            setGameObjEnable(_obj, false);
        }

        //////////////////////////////////////////////////////////////////////////
        public static void setLabelTxt(this Text _label, string _txt)
        {
            if (null == _label) return;

            _label.text = _txt;
        }
        public static void setLabelTxt(this Text _label, long _num)
        {
            setLabelTxt(_label, _num.ToString());
        }
        public static void setLabelTxt(this InputField _input, string _txt)
        {
            if (null == _input) return;

            _input.text = _txt;
        }

        public static void setUIObjColor(this Graphic _graphic, Color _color)
        {
            if (null == _graphic) return;

            _graphic.color = _color;
        }
        public static void setUIObjColor(this SpriteRenderer _renderer, Color _color)
        {
            if (null == _renderer) return;

            _renderer.color = _color;
        }
        public static void setUIObjColor(this List<Graphic> _graphicList, Color _color)
        {
            if (null == _graphicList) return;

            for (int i = 0; i < _graphicList.Count; ++i)
            {
                setUIObjColor(_graphicList[i], _color);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Scales the object evenly on x and y; z stays 1. A scale of 0 hides the object while it
        /// keeps its place and stays active.
        /// </summary>
        public static void setUIObjScale(this UnityEngine.Object _obj, float _scale)
        {
            setUIObjScale(_obj, new Vector2(_scale, _scale));
        }
        public static void setUIObjScale(this List<GameObject> _goList, float _scale)
        {
            if (null == _goList) return;

            for (int i = 0; i < _goList.Count; ++i)
            {
                setUIObjScale(_goList[i], _scale);
            }
        }
        public static void setUIObjScale(this UnityEngine.Object _obj, Vector2 _scale)
        {
            GameObject curGo = _getGameObj(_obj);
            if (null == curGo) return;

            curGo.transform.localScale = new Vector3(_scale.x, _scale.y, 1f);
        }

        /// <summary>
        /// Places the rect at the position relative to its anchors.
        /// </summary>
        public static void setUIPos(this RectTransform _rectTrans, Vector2 _pos)
        {
            if (null == _rectTrans) return;

            _rectTrans.anchoredPosition = _pos;
        }
        public static void setUIPos(this GameObject _go, Vector2 _pos)
        {
            if (null == _go) return;

            setUIPos(_go.transform as RectTransform, _pos);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// A progress value from 0 to 1: the slider's value, or the fill amount of a filled image.
        /// </summary>
        public static void setSliderScale(this Slider _slider, float _rate)
        {
            if (null == _slider) return;

            _slider.value = Mathf.Clamp01(_rate);
        }
        public static void setSliderScale(this Image _image, float _rate)
        {
            if (null == _image) return;

            _image.fillAmount = _rate;
        }

        /// <summary>
        /// A progress bar drawn by stretching the object: the x scale becomes the rate (clamped to
        /// 0..1), y and z keep theirs. For example a rate of 0.25 shows a quarter of the bar.
        /// </summary>
        public static void setSliderTransScale(this Component _obj, float _rate)
        {
            if (null == _obj) return;

            Vector3 curScale = _obj.transform.localScale;
            curScale.x = Mathf.Clamp01(_rate);
            _obj.transform.localScale = curScale;
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Whether the control takes input; on an object, its Selectable (button, toggle, slider)
        /// is set.
        /// </summary>
        public static void setButtonEnable(this Selectable _selectable, bool _enable)
        {
            if (null == _selectable) return;

            _selectable.interactable = _enable;
        }
        public static void setButtonEnable(this GameObject _go, bool _enable)
        {
            if (null == _go) return;

            setButtonEnable(_go.GetComponent<Selectable>(), _enable);
        }
        public static void setButtonEnable(this GameObject _go)
        {
            setButtonEnable(_go, true);
        }
        public static void setButtonDisable(this Selectable _selectable)
        {
            setButtonEnable(_selectable, false);
        }
        public static void setButtonDisable(this GameObject _go)
        {
            setButtonEnable(_go, false);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Taps on the object call the delegate with the object. Each call adds the delegate once
        /// more, so a delegate combined twice runs twice per tap.
        /// </summary>
        public static void combineBtnClick(this UnityEngine.Object _obj, Action<GameObject> _delegate)
        {
            ALUGUIEventTriggerListener listener = ALUGUIEventTriggerListener.Get(_getGameObj(_obj));
            if (null == listener) return;

            listener.regOnClick(_delegate);
        }

        public static void uncombineBtnClick(this UnityEngine.Object _obj, Action<GameObject> _delegate)
        {
            GameObject curGo = _getGameObj(_obj);
            ALUGUIEventTriggerListener listener = null == curGo ? null : curGo.GetComponent<ALUGUIEventTriggerListener>();
            if (null == listener) return;

            listener.unregOnClick(_delegate);
        }

        /// <summary>
        /// Press (true) and release (false) of the object.
        /// </summary>
        public static void combineBtnPress(this UnityEngine.Object _obj, Action<bool, PointerEventData> _delegate)
        {
            ALUGUIEventTriggerListener listener = ALUGUIEventTriggerListener.Get(_getGameObj(_obj));
            if (null == listener) return;

            listener.regOnPress(_delegate);
        }

        public static void combineBtnLongPress(this UnityEngine.Object _obj, Action _delegate)
        {
            ALUGUIEventTriggerListener listener = ALUGUIEventTriggerListener.Get(_getGameObj(_obj));
            if (null == listener) return;

            listener.regOnLongPress(_delegate);
        }

        //////////////////////////////////////////////////////////////////////////
        // Drags and pointer moves report the screen position of the pointer.
        public static void combineBeginDrag(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.BEGIN_DRAG, _delegate); }
        public static void combineDrag(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.DRAG, _delegate); }
        public static void combineEndDrag(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.END_DRAG, _delegate); }
        public static void combinePointerEnter(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.POINTER_ENTER, _delegate); }
        public static void combinePointerExit(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.POINTER_EXIT, _delegate); }
        public static void combinePointerDown(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.POINTER_DOWN, _delegate); }
        public static void combinePointerUp(this UnityEngine.Object _obj, Action<Vector2> _delegate) { _combinePosEvent(_obj, ALUGUIEventPosListener.EPosEventType.POINTER_UP, _delegate); }

        private static void _combinePosEvent(UnityEngine.Object _obj, ALUGUIEventPosListener.EPosEventType _eventType, Action<Vector2> _delegate)
        {
            ALUGUIEventPosListener listener = ALUGUIEventPosListener.Get(_getGameObj(_obj));
            if (null == listener) return;

            listener.regEvent(_eventType, _delegate);
        }
    }
}
