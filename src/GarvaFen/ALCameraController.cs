/*
 * Each frameCheck first lets the position and focus controllers replace themselves with a
 * successor, then sums the four offsets of every enabled extra controller, then computes the
 * focus, and only then moves the camera. The focus is computed before the camera check, so
 * curFocusPos stays current even with no camera set. The position is applied only when a position
 * controller exists, and the rotation only when a focus controller exists as well. The field of
 * view is applied independently of both. A controller given to a setter takes effect at the next
 * frameCheck.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Places the control camera each frame (frameCheck) from its position and focus controllers,
    /// which may hand over to others through checkUpdate, plus the offsets of the registered extra
    /// controllers: the origin offsets move the logical position and focus (curFocusPos), the
    /// extra offsets only what is shown (a shake). An extra controller that is no longer enabled is
    /// dropped.
    /// </summary>
    public class ALCameraController
    {
        private Camera _m_cControlCamera = null;
        private _IALCameraPosController _m_pcPosController = null;
        private _IALCameraFocusController _m_fcFocusController = null;
        private ALCameraFieldOfViewControllerStaticValue _m_fvFieldOfViewController = null;
        private List<_IALCameraExtraController> _m_lExtraControllerList = new List<_IALCameraExtraController>();
        private Vector3 _m_vCurFocusPos = Vector3.zero;

        /// <summary>
        /// Protected, so instances come only from subclasses.
        /// </summary>
        protected ALCameraController() { }

        public Camera controlCamera { get { return _m_cControlCamera; } }
        public Vector3 curFocusPos { get { return _m_vCurFocusPos; } }

        public void setControlCamera(Camera _camera)
        {
            _m_cControlCamera = _camera;
        }

        public void setCameraPosController(_IALCameraPosController _controller)
        {
            _m_pcPosController = _controller;
        }

        public void setCameraFocusController(_IALCameraFocusController _controller)
        {
            _m_fcFocusController = _controller;
        }

        public void setCameraFieldOfViewController(ALCameraFieldOfViewControllerStaticValue _controller)
        {
            _m_fvFieldOfViewController = _controller;
        }

        /// <summary>
        /// A null controller or one already in the list is ignored, so each controller's offsets
        /// are added at most once per frame.
        /// </summary>
        public void regExtraController(_IALCameraExtraController _controller)
        {
            if (null == _controller || _m_lExtraControllerList.Contains(_controller))
            {
                return;
            }
            _m_lExtraControllerList.Add(_controller);
        }

        public void unregExtraController(_IALCameraExtraController _controller)
        {
            _m_lExtraControllerList.Remove(_controller);
        }

        public void frameCheck()
        {
            if (null != _m_pcPosController)
            {
                // A non-null result replaces the controller before this frame's placement; null
                // keeps the current one.
                _IALCameraPosController _next = _m_pcPosController.checkUpdate();
                if (null != _next)
                {
                    _m_pcPosController = _next;
                }
            }
            if (null != _m_fcFocusController)
            {
                _IALCameraFocusController _next = _m_fcFocusController.checkUpdate();
                if (null != _next)
                {
                    _m_fcFocusController = _next;
                }
            }

            Vector3 _originPosOffset = Vector3.zero;
            Vector3 _originFocusOffset = Vector3.zero;
            Vector3 _posOffset = Vector3.zero;
            Vector3 _focusOffset = Vector3.zero;
            // The index advances only when the entry is kept, because RemoveAt shifts the next
            // entry into slot i. With A disabled and B enabled, B is read at index 0 on the next
            // pass.
            for (int i = 0; i < _m_lExtraControllerList.Count; )
            {
                _IALCameraExtraController _extra = _m_lExtraControllerList[i];
                if (!_extra.enable)
                {
                    _m_lExtraControllerList.RemoveAt(i);
                    continue;
                }
                _originPosOffset += _extra.getExtraOriginPosition();
                _originFocusOffset += _extra.getExtraOriginFocusPosition();
                _posOffset += _extra.getExtraPosition();
                _focusOffset += _extra.getExtraFocusPosition();
                i++;
            }

            // With no focus controller the base focus is Vector3.zero; only the origin focus
            // offsets are added here.
            _m_vCurFocusPos = (null == _m_fcFocusController ? Vector3.zero : _m_fcFocusController.focusPoint) + _originFocusOffset;

            if (null == _m_cControlCamera)
            {
                return;
            }
            if (null != _m_pcPosController)
            {
                Vector3 _pos = _m_pcPosController.cameraPos + _originPosOffset + _posOffset;
                Vector3 _focus = _m_vCurFocusPos + _focusOffset;
                _m_cControlCamera.transform.position = _pos;
                // LookAt is skipped when there is no focus controller, and when the focus
                // coincides with the position, where there is no direction to look along.
                if (null != _m_fcFocusController && _focus != _pos)
                {
                    _m_cControlCamera.transform.LookAt(_focus);
                }
            }
            if (null != _m_fvFieldOfViewController)
            {
                _m_cControlCamera.fieldOfView = _m_fvFieldOfViewController.fieldOfView;
            }
        }
    }
}
