/*
 * Base for queued tick tasks. deal runs the subclass's _deal and then discard, so each task gives
 * itself back right after its work.
 */
using GarvaFen;
using UnityEngine;

public abstract class _AWCGBasicTickMonoTask : _IALBaseMonoTask
{

    protected abstract void _deal();
    public abstract void discard();

    protected _AWCGBasicTickMonoTask() { }

    public void deal()
    {
        _deal();
        discard();
    }
}
