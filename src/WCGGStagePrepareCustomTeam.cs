/*
 * Prepare stage with no setup work: entering marks it initialized at once, and quit, tick and
 * timer checks do nothing.
 */
using UnityEngine;
using GarvaFen;

public class WCGGStagePrepareCustomTeam : _AWCGGStagePrepare
{
    protected override void _onEnterStage()
    {
        setStageInited();

    }

    protected override void _onQuitStage()
    {
    }

    public override void onTick()
    {
    }

    public override void onTimerCheck()
    {
    }
}
