/*
 * Base for game stages that adds a stage type and two flags; the static property reads the core's
 * current stage and returns NONE when that stage is not one of these.
 */
using UnityEngine;

public abstract class _ATWCGBasicGameStage : GarvaFen._AALBasicGameStage
{
    protected _ATWCGBasicGameStage() { }
    public static EWCGUIStageType curWCGGameStageType { get { return GarvaFen.ALGameStageCore.instance.curGameStage is _ATWCGBasicGameStage ? ((_ATWCGBasicGameStage)GarvaFen.ALGameStageCore.instance.curGameStage).stageType : EWCGUIStageType.NONE; } }

    public abstract EWCGUIStageType stageType { get; }
    public abstract bool needCheckTutorial { get; }
    public abstract bool canShowGetItemNotice { get; }
}
