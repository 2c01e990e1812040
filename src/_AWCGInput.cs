/*
 * Abstract input handler. Subclasses implement a per-frame Update plus callbacks for press, click,
 * drag start, drag move, drag end, hold, scale change and exit; most callbacks receive the touched
 * GameObject and a WCGTouchInfo.
 */
using UnityEngine;

public abstract class _AWCGInput
{
    public abstract void Update();

    public abstract void OnPress(GameObject _go, bool _press, WCGTouchInfo _touchInfo);

    public abstract void OnClick(GameObject _go, WCGTouchInfo _touchInfo);

    public abstract void OnDragStart(GameObject _go, WCGTouchInfo _touchInfo);

    public abstract void OnDrag(GameObject _go, Vector2 _delta, WCGTouchInfo _touchInfo);

    public abstract void OnDragEnd(GameObject _go, WCGTouchInfo _touchInfo);

    public abstract void OnScaleChg(float _changeValue);

    public abstract void OnHold(GameObject _go);

    public abstract void OnExit();
}
