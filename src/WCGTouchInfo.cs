using UnityEngine;

/// <summary>
/// One finger (or mouse button) on the battle field while it is down: where it is, where it went
/// down, the object under it when it went down, and the op serialize of its press (a new press has
/// a new serialize, so camera drags can tell presses apart). Positions are Unity screen pixels.
/// </summary>
public class WCGTouchInfo
{
    public Vector2 curPos;
    public Vector2 prePos;
    public Vector2 pressPos;
    public GameObject pressGo;
    public int opSerialize;
    public float pressTime;
    public bool isDrag;
    public bool isHold;

    public WCGTouchInfo(Vector2 _pos, int _opSerialize, GameObject _pressGo)
    {
        curPos = _pos;
        prePos = _pos;
        pressPos = _pos;
        pressGo = _pressGo;
        opSerialize = _opSerialize;
        pressTime = Time.unscaledTime;
        isDrag = false;
        isHold = false;
    }
}
