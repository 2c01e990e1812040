using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 成就: one achievement row with its stages in order.
/// </summary>
[Serializable]
public class WCGAchieveRefObj : _IALBasicRefObj
{
    /// <summary>
    /// id
    /// </summary>
    public long id;
    /// <summary>
    /// 成就类型
    /// </summary>
    public EWCGAchieveType type;
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool is_enable;
    /// <summary>
    /// 阶段列表
    /// </summary>
    public List<WCGAchieveStepRefObj> step_list;

    /// <summary>
    /// Rows of this table are keyed by id.
    /// </summary>
    public long _refId
    {
        get
        {
            return this.id;
        }
    }

    /// <summary>
    /// The stage whose step number is _step, or null; of two with one number the earlier wins.
    /// </summary>
    public WCGAchieveStepRefObj getActivityStep(int _step)
    {
        if (this.step_list == null)
        {
            return null;
        }

        WCGAchieveStepRefObj vStep = null;
        for (int i = 0; i < this.step_list.Count; i++)
        {
            vStep = this.step_list[i];
            if (vStep == null)
            {
                continue;
            }

            if (vStep.step == _step)
            {
                return vStep;
            }
        }

        return null;
    }
}
