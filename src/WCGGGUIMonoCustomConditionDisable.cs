/*
 * Shows or hides each entry's objects from its condition group. Enable and disable queue a
 * next-frame check, and OnDestroy runs the check at once. The check changes nothing unless the
 * object is active in the hierarchy.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoCustomConditionDisable : _AALBasicUIWndMono
{
    public List<WCGGGUIConditionDisableInfo> disableList;

    private bool _m_bNeedCheck = false;// 通过这个来判断是否需要去做enable状态转化，避免一些异常（每时每刻不去Check一下，但也不用太频繁）

    void OnEnable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDisable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDestroy()
    {
        _m_bNeedCheck = true;
        _check();
    }

    protected void _check()
    {
        if (!_m_bNeedCheck || null == this || null == gameObject) return;

        _m_bNeedCheck = false;
        if (gameObject.activeInHierarchy)
        {
            WCGGGUIConditionDisableInfo disableInfo = null;
            for (int i = 0; i < disableList.Count; i++)
            {
                disableInfo = disableList[i];
                // Null entries are skipped.
                if (disableInfo == null) continue;
                // Objects stay shown only when the condition result equals isFixConditionEnable.
                // For example, IsEnable true with isFixConditionEnable false hides go, and true
                // with true shows it. Each check sets the state again, so objects hidden earlier
                // can reappear.
                if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(disableInfo.conditionGroup) != disableInfo.isFixConditionEnable)
                {
                    ALUGUICommon.setGameObjEnable(disableInfo.go, false);
                }
                else
                {
                    ALUGUICommon.setGameObjEnable(disableInfo.go, true);
                }
            }
        }
    }
}
