/*
 * A fixed focus controller. checkUpdate returns null, so the camera controller never hands it over
 * on its own. The target equals the current point, the speed is zero, it never reports moving, and
 * its priority is 0.
 */
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Keeps the camera looking at one point.
    /// </summary>
    public class ALCameraFocusControllerStaticPos : _IALCameraFocusController
    {
        private Vector3 _m_vFocusPoint;

        public ALCameraFocusControllerStaticPos(Vector3 _focusPoint)
        {
            _m_vFocusPoint = _focusPoint;
        }

        public _IALCameraFocusController checkUpdate() { return null; }
        public Vector3 focusPoint { get { return _m_vFocusPoint; } }
        public Vector3 focusPointMoveSpeed { get { return Vector3.zero; } }
        public Vector3 targetFocusPoint { get { return _m_vFocusPoint; } }
        public bool isMoving { get { return false; } }
        public int priority { get { return 0; } }
    }
}
