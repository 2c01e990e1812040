/*
 * A fixed position controller. checkUpdate returns null, so the camera controller keeps it until a
 * setter replaces it. The target equals the position, the speed is zero, it never reports moving,
 * and its priority is 0.
 */
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Keeps the camera at one position.
    /// </summary>
    public class ALCameraPosControllerStaticPos : _IALCameraPosController
    {
        private Vector3 _m_vPos;

        public ALCameraPosControllerStaticPos(Vector3 _pos)
        {
            _m_vPos = _pos;
        }

        public _IALCameraPosController checkUpdate() { return null; }
        public Vector3 cameraPos { get { return _m_vPos; } }
        public Vector3 cameraMoveSpeed { get { return Vector3.zero; } }
        public Vector3 cameraTargetPos { get { return _m_vPos; } }
        public bool isMoving { get { return false; } }
        public int priority { get { return 0; } }
    }
}
