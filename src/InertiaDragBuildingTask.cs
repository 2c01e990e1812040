/// <summary>
/// Keeps the building-placement drag position moving each frame while the pointer sits near a
/// screen edge. Each call rechecks that the drag serial has not changed, shifts a copy of screenPos
/// toward the centre on any axis where it lies more than 30% of the screen size from the centre,
/// passes the result to MoveScreenPosToByCamera, then schedules itself for the next frame. Example
/// on a 1000 px wide screen at x = 850: the offset is 350, which is at least 300, so with
/// unscaledDeltaTime 0.016 x drops by about 5.3. The task ends once OpSerialize moves on.
/// </summary>
public class InertiaDragBuildingTask : GarvaFen._IALBaseMonoTask
{
    private int _m_iSerialize = 0;
    private float _m_tempValue;
    private UnityEngine.Vector2 _m_tempMoveCameraPos;
    public InertiaDragBuildingTask(int _serialize)
    {
        _m_iSerialize = _serialize;
    }

    public void deal()
    {
        // Stops the loop when a newer drag operation has started, since the task is then not
        // re-queued.
        if (_m_iSerialize != WCGSingleton<WCGCreateBuilding>.instance.OpSerialize)
            return;
        _m_tempMoveCameraPos = WCGSingleton<WCGCreateBuilding>.instance.screenPos;
        _m_tempValue = WCGSingleton<WCGCreateBuilding>.instance.screenPos.x - UnityEngine.Screen.width / 2f;
        if (_m_tempValue >= UnityEngine.Screen.width * 3f / 10f)
        {
            // Moves at one third of the screen width per second, using unscaled time so a paused
            // or slowed time scale does not stop it.
            _m_tempMoveCameraPos.x -= UnityEngine.Screen.width * UnityEngine.Time.unscaledDeltaTime / 3f;
        }
        else if (_m_tempValue <= -UnityEngine.Screen.width * 3f / 10f)
        {
            _m_tempMoveCameraPos.x += UnityEngine.Screen.width * UnityEngine.Time.unscaledDeltaTime / 3f;
        }
        _m_tempValue = WCGSingleton<WCGCreateBuilding>.instance.screenPos.y - UnityEngine.Screen.height / 2f;
        if (_m_tempValue >= UnityEngine.Screen.height * 3f / 10f)
        {
            _m_tempMoveCameraPos.y -= UnityEngine.Screen.height * UnityEngine.Time.unscaledDeltaTime / 3f;
        }
        else if (_m_tempValue <= -UnityEngine.Screen.height * 3f / 10f)
        {
            _m_tempMoveCameraPos.y += UnityEngine.Screen.height * UnityEngine.Time.unscaledDeltaTime / 3f;
        }
        WCGSingleton<WCGCreateBuilding>.instance.MoveScreenPosToByCamera(_m_tempMoveCameraPos);
        // Re-adds itself, which makes this run once per frame until the serial check above fails.
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
