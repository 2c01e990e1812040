/*
 * Tutorial effect that claims task prizes. For each task id in the effect's list, it asks the task
 * manager for the first reached task with that id. It then sends a prize pick-up request using
 * that task's instanceId.
 */
using UnityEngine;

public class TutorialEffClientDailyTaskReceiveRewardDeal : WCGTutorialEffectDealer {

    public TutorialEffClientDailyTaskReceiveRewardDeal() : base() { }

    public override EWCGTutorialEffectType effectType {
        get { return EWCGTutorialEffectType.C_D_TASK_RECEIVE;}
    }

    public override void DealTutorialEffect(
        _AWCGTutorialEffectInfo _effectInfo,
        WCGPlayerVariableVarInfo _varVariableInfo,
        long _timeline) {

        WCGTutorialEffectDailyTaskReceive effectInfo = _effectInfo as WCGTutorialEffectDailyTaskReceive;
        WCGTaskInfo taskInfo = null;
        for (int index = 0; index < effectInfo.taskIdList.Count; index++) {
            taskInfo = WCGSingleton<WCGTaskMgr>.instance.getFirstReachTask(effectInfo.taskIdList[index]);
            // An id with no reached task is skipped, and the loop carries on with the remaining
            // ids.
            if (taskInfo == null) { continue; }

            WCGSingleton<WCGTaskMgr>.instance.reqPickUpTaskPrize(taskInfo.instanceId);
        }
    }
}
