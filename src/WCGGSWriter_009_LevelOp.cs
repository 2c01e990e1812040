/*
 * Builds the client request objects for PVE level operations: fetching the level list, entering a
 * level, committing a battle result and leaving. Each factory returns a new request filled from
 * its arguments, and nothing is sent or validated here.
 */
using UnityEngine;
using Common;
using OBLANOR;
using OBLANOR.p009_LevelOp;

/// <summary>
/// 封装C2GS沙箱敏感协议，模块9
/// C2GS:LevelOp
/// </summary>
public static class WCGGSWriter_009_LevelOp {
	
	//__BEGIN__GEN_SERVICE_009_LevelOp_HERE__
    public static OBLANOR_009_001_ReqPVELevelList make_001_ReqPVELevelList() {
        OBLANOR_009_001_ReqPVELevelList obj_9001 = new OBLANOR_009_001_ReqPVELevelList();
        return obj_9001;
    }

    public static OBLANOR_009_002_ReqEnterPVELevel make_002_ReqEnterPVELevel(long _levelID) {
        OBLANOR_009_002_ReqEnterPVELevel obj_9002 = new OBLANOR_009_002_ReqEnterPVELevel();
        obj_9002.setLevelId(_levelID);
        return obj_9002;
    }

    /// <summary>
    /// The commit request carries the level id, the time used and the result code as given. Neither
    /// integer is checked or converted.
    /// </summary>
    public static OBLANOR_009_003_ReqCommitPVEBattle make_003_ReqCommitPVEBattle(long _levelID, int _useTime, int _res) {
        OBLANOR_009_003_ReqCommitPVEBattle obj_9003 = new OBLANOR_009_003_ReqCommitPVEBattle();
        obj_9003.setLevelId(_levelID);
        obj_9003.setUseTime(_useTime);
        obj_9003.setRes(_res);
        return obj_9003;
    }

    public static OBLANOR_009_004_ReqLeavePVELevel make_004_ReqLeavePVELevel() {
        OBLANOR_009_004_ReqLeavePVELevel obj_9004 = new OBLANOR_009_004_ReqLeavePVELevel();
        return obj_9004;
    }

	//__END__GEN_SERVICE_009_LevelOp_HERE__
}// end of WCGGSWriter_009_LevelOp
