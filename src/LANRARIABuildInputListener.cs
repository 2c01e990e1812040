using UnityEngine;
using GarvaFen;

/// <summary>
/// Build-mode input: a press that starts on the building being placed drags that building, and any
/// other drag moves the camera.
/// </summary>
public class LANRARIABuildInputListener : _AWCGInput
{
    /// <summary>
    /// Decided on press and kept for the whole gesture, so the drag, drag-end and exit handlers
    /// agree on what is being dragged.
    /// </summary>
    private bool _m_bPressBuilding;

    public LANRARIABuildInputListener()
    {

    }

    public override void Update()
    {

    }
    public override void OnPress(GameObject _go, bool _press, LANRARIATouchInfo _touchInfo)
    {
        // Presses made while other fingers are down are ignored, so the flag keeps its value from
        // the first finger.
        if(LANRARIASingleton<LANRARIANewInputListener>.instance.touchCount != 1)
        {
            return;
        }

        LANRARIATouchInfo _info = LANRARIASingleton<LANRARIANewInputListener>.instance.getFirstPressTouchInfo();
        if (_info != null)
        {
            LANRARIASingleton<LANRARIABattleCameraControl>.instance.RecordBegin(_info.curPos, _info.opSerialize);
        }

        LANRARIASingleton<LANRARIACreateBuilding>.instance.AddOpSerialize();
        if (LANRARIASingleton<LANRARIACreateBuilding>.instance.CreateView == null)
            _m_bPressBuilding = false;
        else
            _m_bPressBuilding = _touchInfo.pressGo == LANRARIASingleton<LANRARIACreateBuilding>.instance.CreateView.ColliderGo;
    }
    public override void OnDragStart(GameObject _go, LANRARIATouchInfo _touchInfo)
    {
        if (_m_bPressBuilding)
        {
            LANRARIASingleton<LANRARIACreateBuilding>.instance.StartDragBuilding();
        }
    }
    public override void OnDrag(GameObject _go, Vector2 _delta, LANRARIATouchInfo _touchInfo)
    {
        if (LANRARIASingleton<LANRARIANewInputListener>.instance.touchCount >= 2)
        {
            return;
        }
        if (_m_bPressBuilding)
        {
            LANRARIASingleton<LANRARIACreateBuilding>.instance.chgScreenPos(_touchInfo.curPos,6);
        }
        else
        {
            LANRARIASingleton<LANRARIABattleCameraControl>.instance.ChangeMousePos(_touchInfo.curPos, _touchInfo.opSerialize);
        }
    }
    public override void OnDragEnd(GameObject _go, LANRARIATouchInfo _touchInfo)
    {
        if (_m_bPressBuilding)
        {
            LANRARIASingleton<LANRARIACreateBuilding>.instance.EndDragBuilding();
        }
    }
    public override void OnClick(GameObject _go, LANRARIATouchInfo _touchInfo)
    {
    }
    public override void OnHold(GameObject _go)
    {
    }
    public override void OnScaleChg(float _changeValue)
    {
        LANRARIASingleton<LANRARIABattleCameraControl>.instance.chgCameraScale(-_changeValue);
        // The building preview is refreshed after the zoom so it stays lined up with the rescaled
        // camera.
        LANRARIASingleton<LANRARIACreateBuilding>.instance.RefreshBuilding();
    }
    public override void OnExit()
    {
        // Leaving in the middle of a building drag still ends that drag.
        if (_m_bPressBuilding)
        {
            LANRARIASingleton<LANRARIACreateBuilding>.instance.EndDragBuilding();
        }
    }
}
