/// <summary>
/// Tutorial effect that runs a task's go-to action. It fetches the first task matching the effect's
/// taskId from the task manager and calls its dealGoTo. It does nothing when no task is found.
/// </summary>
public class TutorialEffClientDailyTaskGoToDeal : WCGTutorialEffectDealer {

    public TutorialEffClientDailyTaskGoToDeal() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_D_TASK_GO; }
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectTaskGoTo effectInfo = _effectInfo as WCGTutorialEffectTaskGoTo;

        WCGTaskInfo taskInfo = WCGSingleton<WCGTaskMgr>.instance.getFirstTaskByTaskId(effectInfo.taskId);
        if (taskInfo == null) { return; }

        taskInfo.dealGoTo();
    }

}
