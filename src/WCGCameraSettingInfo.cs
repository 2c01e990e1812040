/*
 * Holds serializable camera settings: position, focus point, field of view, projection mode with
 * orthographic size, and near and far clip planes.
 */
using System;
using UnityEngine;


[Serializable]
public class WCGCameraSettingInfo {
    public Vector3 cameraPosition;
    public Vector3 cameraFocusPosition;
    public float cameraFieldOfView;
    public bool isOrthographic;
    public float orthographicSize;
    public float clippingNear;
    public float clippingFar;
}
