/*
 * Abstract base for prepare stages: it reports the PREPARE stage type, turns off tutorial checks
 * and item notices, and leaves tick and timer checks to subclasses.
 */
using UnityEngine;
using GarvaFen;

public abstract class _AWCGGStagePrepare : _ATWCGBasicGameStage
{
    public abstract void onTick();

    public abstract void onTimerCheck();

    protected _AWCGGStagePrepare()
    {

    }

    public override EWCGUIStageType stageType
    {
        get
        {
            return EWCGUIStageType.PREPARE;
        }
    }

    public override bool needCheckTutorial
    {
        get
        {
            return false;
        }
    }

    public override bool canShowGetItemNotice
    {
        get
        {
            return false;
        }
    }
}
