/*
 * Refreshes the current icon background's remaining time, then re-queues itself every five seconds
 * until no background is set.
 */
using GarvaFen;

public class UpdateIconBgkRemainTime : _IALBaseMonoTask
{
    private WCGIconBgk _m_iCurIconBgk;

    public void deal()
    {
        _m_iCurIconBgk = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk;
        if (_m_iCurIconBgk == null)
        {
            return;
        }
        _m_iCurIconBgk.updateRemainTime();
        ALMonoTaskMgr.instance.addMonoTask(this, 5f);
    }
}
