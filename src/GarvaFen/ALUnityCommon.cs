using UnityEngine;

namespace GarvaFen
{
    public class ALUnityCommon
    {
        /// <summary>
        /// Turns a position on the screen panel (x to the right, z up the screen) into a ground
        /// offset as the camera sees it: up the screen is the camera's forward laid flat on the
        /// ground. y is kept.
        /// </summary>
        public static Vector3 getPanelPosByCameraForward(Vector3 _cameraForward, Vector3 _panelPos)
        {
            Vector3 _forward = new Vector3(_cameraForward.x, 0, _cameraForward.z);
            if (_forward.sqrMagnitude <= 0)
            {
                // Looking straight down: up the screen is the world z axis.
                _forward = Vector3.forward;
            }
            _forward.Normalize();
            Vector3 _right = new Vector3(_forward.z, 0, -_forward.x);

            return _right * _panelPos.x + _forward * _panelPos.z + new Vector3(0, _panelPos.y, 0);
        }
    }
}
