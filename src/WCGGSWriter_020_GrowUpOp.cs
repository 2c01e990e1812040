/*
 * Builds growth request objects from OBLANOR.p020_GrowthOp; only the sub-reward request carries
 * any data.
 */
using OBLANOR.p020_GrowthOp;
using Common;

public static class WCGGSWriter_020_GrowUpOp
{

    
    public static OBLANOR_020_001_ReqGrowthInfo make_001_ReqGrowthInfo()
    {
        OBLANOR_020_001_ReqGrowthInfo retS = new OBLANOR_020_001_ReqGrowthInfo();
        return retS;
    }


    public static OBLANOR_020_002_ReqTakeReward make_002_ReqTakeReward()
    {
        OBLANOR_020_002_ReqTakeReward retS = new OBLANOR_020_002_ReqTakeReward();
        return retS;
    }


    /// <summary>
    /// _taskId is written with setSubTaskId, whereas make_002_ReqTakeReward sends no id.
    /// </summary>
    public static OBLANOR_020_003_ReqTakeSubReward make_003_ReqTakeSubReward(long _taskId)
    {
        OBLANOR_020_003_ReqTakeSubReward retS = new OBLANOR_020_003_ReqTakeSubReward();
        retS.setSubTaskId( _taskId );
        return retS;
    }

}
