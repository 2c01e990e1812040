/*
 * Builds task-system requests: listing tasks, picking up one task's prize or the active-box prize,
 * querying the active box, switching, confirming a switch, refreshing and adding a task. Each
 * method returns a new packet. Only prize pickup, switch and confirm carry an instance id, and
 * confirm adds an accept flag.
 */
using OBLANOR;
using OBLANOR.p012_TaskOp;

public static class WCGGSWriter_012_TaskOp
{
    public static OBLANOR_012_001_ReqTaskList make_001_ReqTaskList()
    {
       return new OBLANOR_012_001_ReqTaskList();
    }

    public static OBLANOR_012_002_ReqPickUpTaskPrize make_002_ReqPickUpTaskPrize(long _instanceId)
    {
        OBLANOR_012_002_ReqPickUpTaskPrize packet = new OBLANOR_012_002_ReqPickUpTaskPrize();
        packet.setInstanceId(_instanceId);
        return packet;
    }

    public static OBLANOR_012_003_ReqTaskActiveBoxInfo make_003_ReqTaskActiveBoxInfo()
    {
        return new OBLANOR_012_003_ReqTaskActiveBoxInfo();
    }

    public static OBLANOR_012_004_ReqPickUpTaskActiveBoxPrize make_004_ReqPickUpTaskActiveBoxPrize()
    {
        OBLANOR_012_004_ReqPickUpTaskActiveBoxPrize packet = new OBLANOR_012_004_ReqPickUpTaskActiveBoxPrize();
        return packet;
    }

    /// <summary>
    /// This builds a ReqSwitchTask packet for the given instance id. The refresh request with no
    /// arguments is make_007_ReqRefreshTask.
    /// </summary>
    public static OBLANOR_012_005_ReqSwitchTask make_005_ReqRefreshTask(long _instanceId)
    {
        OBLANOR_012_005_ReqSwitchTask packet = new OBLANOR_012_005_ReqSwitchTask();
        packet.setInstanceId(_instanceId);

        return packet;
    }

    public static OBLANOR_012_006_ReqConfrimSwitchTask make_006_ReqConfrimSwitchTask(long _instanceId,bool _isAccept)
    {
        OBLANOR_012_006_ReqConfrimSwitchTask packet = new OBLANOR_012_006_ReqConfrimSwitchTask();
        packet.setInstanceId(_instanceId);
        // _isAccept answers the switch for the same instance id passed alongside it.
        packet.setIsAccept(_isAccept);
        
        return packet;
    }

    public static OBLANOR_012_007_ReqRefreshTask make_007_ReqRefreshTask()
    {
        return new OBLANOR_012_007_ReqRefreshTask();
    }

    public static OBLANOR_012_008_ReqAddNewTask make_008_ReqAddNewTask()
    {
        return new OBLANOR_012_008_ReqAddNewTask();
    }
}
