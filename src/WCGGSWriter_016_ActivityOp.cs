/*
 * Builds activity and achievement request objects from OBLANOR.p016_ActivityOp; each factory fills
 * a new instance from its arguments and returns it unsent.
 */
using OBLANOR.p016_ActivityOp;
using Common;

public static class WCGGSWriter_016_ActivityOp
{

    
    public static OBLANOR_016_001_ReqActivityData make_001_ReqActivityData()
    {
        OBLANOR_016_001_ReqActivityData retS = new OBLANOR_016_001_ReqActivityData();
        return retS;
    }


    /// <summary>
    /// _doneTimes is written with setDoneTime. Step and done count are ints, while the activity id
    /// is a long.
    /// </summary>
    public static OBLANOR_016_003_ReqActivityDone make_003_ReqActivityDone(long _activityId, int _step, int _doneTimes)
    {
        OBLANOR_016_003_ReqActivityDone retS = new OBLANOR_016_003_ReqActivityDone();
        retS.setActivityId(_activityId);
        retS.setStep(_step);
        retS.setDoneTime(_doneTimes);
        return retS;
    }


    public static OBLANOR_016_011_ReqAchieveData make_011_ReqAchieveData()
    {
        OBLANOR_016_011_ReqAchieveData retS = new OBLANOR_016_011_ReqAchieveData();
        return retS;
    }


    /// <summary>
    /// Sets the same id and step fields as make_003_ReqActivityDone, but has no done count.
    /// </summary>
    public static OBLANOR_016_013_ReqAchieveDone make_013_ReqAchieveDone(long _achieveId, int _step)
    {
        OBLANOR_016_013_ReqAchieveDone retS = new OBLANOR_016_013_ReqAchieveDone();
        retS.setAchieveId(_achieveId);
        retS.setStep(_step);
        return retS;
    }


    /// <summary>
    /// The single long argument, _achieveId, is written with setActivityId.
    /// </summary>
    public static OBLANOR_016_017_ReqReadActivityData make_017_ReqReadActivityData(long _achieveId)
    {
        OBLANOR_016_017_ReqReadActivityData retS = new OBLANOR_016_017_ReqReadActivityData();
        retS.setActivityId( _achieveId );
        return retS;
    }

}
