/*
 * Runs a three-state machine driven by checkUpdate: FIRST_MOVE until the fade reports done, STAY
 * until Time.time reaches the stay end, then RESET. The stay clock starts at the call that first
 * sees the fade done, so its timing depends on checkUpdate being polled each frame. On leaving
 * STAY it returns a new TransMove controller with the same priority, starting at the fade's target
 * with zero start speed. Once in RESET, checkUpdate returns null.
 */
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Moves the size to a stay size, holds it for the stay time, then hands over (checkUpdate) to
    /// a move back to the fallback size.
    /// </summary>
    public class ALCameraOrthographicSizeControllerTimingTransMove : _AALCameraOrthographicSizeController
    {
        private ALFloatFadeController _m_fcSizeController;
        private EALCameraTimingTransMoveState _m_eState;
        private float _m_fStayTime;
        private float _m_fStayEndTime;
        private float _m_fFallbackSize;
        private float _m_fFallbackTotalTime;
        private float _m_fFallbackAccTime;

        public ALCameraOrthographicSizeControllerTimingTransMove(int _priority, float _srcSize, float _staySize, float _srcSpeed,
                                                                float _totalTime, float _accTime, float _stayTime,
                                                                float _fallbackSize, float _fallbackTotalTime, float _fallbackAccTime)
            : base(_priority)
        {
            _m_fcSizeController = new ALFloatFadeController(_srcSize, _staySize, _srcSpeed, _totalTime, _accTime);
            _m_eState = EALCameraTimingTransMoveState.FIRST_MOVE;
            _m_fStayTime = _stayTime;
            // Set only when the first move ends; it stays 0 until then.
            _m_fStayEndTime = 0f;
            _m_fFallbackSize = _fallbackSize;
            _m_fFallbackTotalTime = _fallbackTotalTime;
            _m_fFallbackAccTime = _fallbackAccTime;
        }

        public override float orthographicSize { get { return _m_fcSizeController.curValue; } }
        public override float orthographicSizeChgSpeed { get { return _m_fcSizeController.curFadeSpeed; } }

        public override _AALCameraOrthographicSizeController checkUpdate()
        {
            // Both checks run in the same call, so a stay time of 0 or less hands over in the call
            // that first sees the fade done.
            if (EALCameraTimingTransMoveState.FIRST_MOVE == _m_eState && _m_fcSizeController.isDone)
            {
                _m_eState = EALCameraTimingTransMoveState.STAY;
                _m_fStayEndTime = Time.time + _m_fStayTime;
            }
            if (EALCameraTimingTransMoveState.STAY == _m_eState && Time.time >= _m_fStayEndTime)
            {
                _m_eState = EALCameraTimingTransMoveState.RESET;
                return new ALCameraOrthographicSizeControllerTransMove(priority, _m_fcSizeController.targetValue, _m_fFallbackSize, 0f,
                                                                       _m_fFallbackTotalTime, _m_fFallbackAccTime);
            }
            return null;
        }
    }
}
