/*
 * Mono task that runs one optional callback when deal is called; a null callback makes deal do
 * nothing.
 */
using GarvaFen;
using System;

public class ShareScreenShotMonoTask : _IALBaseMonoTask
{
    private System.Action _m_aAction;

    public ShareScreenShotMonoTask(System.Action _action)
    {
        _m_aAction = _action;
    }

    public void deal()
    {
        if (null != _m_aAction)
        {
            _m_aAction();
        }
    }
}
