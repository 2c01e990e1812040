/*
 * Per control state, keyed by the enum as int: the buff ids it adds, plus the effect ids played
 * while it applies and after it ends.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGControlStateRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return (int)control_state;
        }
    }

    public EWCGControlState control_state;

    public List<long> add_buf_list;     // 该状态会给角色增加的buf列表

    public List<long> state_sfx_list;   // 该状态作用于角色时会触发的特效

    public List<long> end_sfx_list;     // 该状态作用结束后触发的特效
}
