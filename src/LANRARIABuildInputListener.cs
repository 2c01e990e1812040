/*
 * Handles touch input while a building is being placed. A single-finger press on the placement
 * view's collider lets the following drag move the building; any other drag pans the camera.
 * _m_bPressBuilding is set in OnPress and read by the drag callbacks and OnExit, so it must be
 * computed before a drag starts. A pinch changes the camera scale and then refreshes the building.
 */
using UnityEngine;
using GarvaFen;

public class LANRARIABuildInputListener : _AWCGInput
{
    /// <summary>
    /// True when the last single-finger press hit the placement view's collider, and false whenever
    /// no placement view exists.
    /// </summary>
    private bool _m_bPressBuilding;

    public LANRARIABuildInputListener()
    {

    }

    public override void Update()
    {

    }
    public override void OnPress(GameObject _go, bool _press, WCGTouchInfo _touchInfo)
    {
        // Only single-finger presses are processed. A press during multi-touch leaves
        // _m_bPressBuilding as the earlier press set it.
        if(WCGSingleton<WCGNewInputListener>.instance.touchCount != 1)
        {
            return;
        }

        // The camera drag is anchored on every single press, on the building or not, so a later
        // pan starts from this point.
        WCGTouchInfo _info = WCGSingleton<WCGNewInputListener>.instance.getFirstPressTouchInfo();
        if (_info != null)
        {
            WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin(_info.curPos, _info.opSerialize);
        }

        WCGSingleton<WCGCreateBuilding>.instance.AddOpSerialize();
        // Without a placement view there is nothing to grab, so the press is treated as a camera
        // press.
        if (WCGSingleton<WCGCreateBuilding>.instance.CreateView == null)
            _m_bPressBuilding = false;
        else
            _m_bPressBuilding = _touchInfo.pressGo == WCGSingleton<WCGCreateBuilding>.instance.CreateView.ColliderGo;
    }
    public override void OnDragStart(GameObject _go, WCGTouchInfo _touchInfo)
    {
        if (_m_bPressBuilding)
        {
            WCGSingleton<WCGCreateBuilding>.instance.StartDragBuilding();
        }
    }
    public override void OnDrag(GameObject _go, Vector2 _delta, WCGTouchInfo _touchInfo)
    {
        if (WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2)
        {
            return;
        }
        if (_m_bPressBuilding)
        {
            WCGSingleton<WCGCreateBuilding>.instance.chgScreenPos(_touchInfo.curPos,6);
        }
        else
        {
            // Drags that did not start on the building pan the camera instead.
            WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos(_touchInfo.curPos, _touchInfo.opSerialize);
        }
    }
    public override void OnDragEnd(GameObject _go, WCGTouchInfo _touchInfo)
    {
        // Only a building drag is ended here; no camera drag end is sent.
        if (_m_bPressBuilding)
        {
            WCGSingleton<WCGCreateBuilding>.instance.EndDragBuilding();
        }
    }
    public override void OnClick(GameObject _go, WCGTouchInfo _touchInfo)
    {
    }
    public override void OnHold(GameObject _go)
    {
    }
    public override void OnScaleChg(float _changeValue)
    {
        WCGSingleton<WCGBattleCameraControl>.instance.chgCameraScale(-_changeValue);
        // The building view is refreshed after every camera scale change.
        WCGSingleton<WCGCreateBuilding>.instance.RefreshBuilding();
    }
    public override void OnExit()
    {
        // Exiting mid-drag finishes the building drag the same way OnDragEnd does.
        if (_m_bPressBuilding)
        {
            WCGSingleton<WCGCreateBuilding>.instance.EndDragBuilding();
        }
    }
}
