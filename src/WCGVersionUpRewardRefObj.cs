using System;
using GarvaFen;

/// <summary>
/// 版本更新奖励: a reward band. A client version update earns the band when the new version and
/// the last rewarded one fall in different multiples of div_num.
/// </summary>
[Serializable]
public class WCGVersionUpRewardRefObj : _IALBasicRefObj
{
    public long id;
    /// <summary>
    /// 版本区间除数
    /// </summary>
    public long div_num;

    public long _refId
    {
        get
        {
            return id;
        }
    }
}
