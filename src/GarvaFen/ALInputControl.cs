using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// The state of the two pointer buttons, read once a frame by _AALMonoMain: OP_BTN is the first
    /// touch or the left mouse button, ASSIST_BTN the second touch or the right mouse button. Each
    /// new press gets a new op serialize, so a drag can tell its own press from a later one.
    /// </summary>
    public class ALInputControl
    {
        private class ALBtnInfo
        {
            public bool isPress;
            public Vector2 unityPos;
            public int opSerialize;
        }

        private static ALInputControl _g_instance = new ALInputControl();
        public static ALInputControl instance { get { if (null == _g_instance) { _g_instance = new ALInputControl(); } return _g_instance; } }

        private ALBtnInfo _m_biOpBtn = new ALBtnInfo();
        private ALBtnInfo _m_biAssistBtn = new ALBtnInfo();
        private int _m_iOpSerialize = 0;

        protected ALInputControl() { }

        public void update()
        {
            _updateBtn(_m_biOpBtn, 0);
            _updateBtn(_m_biAssistBtn, 1);
        }

        public bool isBtnPress(EALGUIOpButtonType _btnType)
        {
            ALBtnInfo _info = _getBtnInfo(_btnType);
            return null != _info && _info.isPress;
        }

        /// <summary>
        /// The last position of the button in Unity screen pixels (origin bottom left).
        /// </summary>
        public Vector2 getBtnUnityPos(EALGUIOpButtonType _btnType)
        {
            ALBtnInfo _info = _getBtnInfo(_btnType);
            return null == _info ? Vector2.zero : _info.unityPos;
        }

        /// <summary>
        /// The last position of the button in screen pixels from the top left (y down).
        /// </summary>
        public Vector2 getBtnPreScreenPos(EALGUIOpButtonType _btnType)
        {
            Vector2 _pos = getBtnUnityPos(_btnType);
            return new Vector2(_pos.x, Screen.height - _pos.y);
        }

        public int getOpSerialize(EALGUIOpButtonType _btnType)
        {
            ALBtnInfo _info = _getBtnInfo(_btnType);
            return null == _info ? 0 : _info.opSerialize;
        }

        private ALBtnInfo _getBtnInfo(EALGUIOpButtonType _btnType)
        {
            switch (_btnType)
            {
                case EALGUIOpButtonType.OP_BTN:
                    return _m_biOpBtn;
                case EALGUIOpButtonType.ASSIST_BTN:
                    return _m_biAssistBtn;
                default:
                    return null;
            }
        }

        private void _updateBtn(ALBtnInfo _info, int _idx)
        {
            bool _isPress;
            Vector2 _pos;
            if (Input.touchCount > 0)
            {
                _isPress = _idx < Input.touchCount;
                _pos = _isPress ? Input.GetTouch(_idx).position : _info.unityPos;
            }
            else
            {
                _isPress = Input.GetMouseButton(_idx);
                _pos = Input.mousePosition;
            }

            if (_isPress && !_info.isPress)
            {
                _info.opSerialize = ++_m_iOpSerialize;
            }
            _info.isPress = _isPress;
            _info.unityPos = _pos;
        }
    }
}
