/*
 * For each team actor that meets the configured condition group, picks at random one of its
 * operations from the configured id list and confirms it, so several actors can act in one call.
 * The candidate list is borrowed from the operation list cache singleton, cleared for each actor
 * and pushed back after the loop. The action reports success even when no actor acted.
 */
using System;
using System.Collections.Generic;

public class WCGABActionExecOperationRndCS : _AWCGBasicABAction {
	List<Int32> _m_operationIds = new List<int>();
	WCGSingleConditionGroupObj _m_singleCondition;

    public WCGABActionExecOperationRndCS() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.EXEC_OPERATION_RND_CS;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		List<WCGActorOperation> recList = WCGSingleton<WCGOperationListCache>.instance.popItem();

		for (int i = 0; i < _ab.Team.ActorMgr.Count; i++) {
			WCGActorLogic actorLogic = _ab.Team.ActorMgr[i];
			if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_singleCondition, actorLogic, null)) {
				continue;
			}
			recList.Clear();
			actorLogic.getOperationList(recList, _m_operationIds, 0);
			if (recList.Count <= 0) {
				continue;
			}
			int randomIndex = UnityEngine.Random.Range(0, recList.Count);
			WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(actorLogic, recList[randomIndex]);
		}

		WCGSingleton<WCGOperationListCache>.instance.pushBackCacheItem(recList);
		
		return EWCGABActionRes.DONE_SUC;
	}

	public static WCGABActionExecOperationRndCS read(string _infoStr) {
		WCGABActionExecOperationRndCS resInfo = new WCGABActionExecOperationRndCS();
        try {
			// The part before '@' holds the operation ids separated by colons, and the rest is the
			// condition group; with no '@', IndexOf gives -1, Substring throws, and the exception
			// is logged and rethrown.
			int index = _infoStr.IndexOf('@');
			string opsStr = _infoStr.Substring(0, index);
			if(opsStr.Length > 0) {
				string[] strList = opsStr.Split(':');	
				for(int i = 0; i < strList.Length; ++i) {
					int val = Int32.Parse(strList[i].Trim());
					resInfo._m_operationIds.Add(val);
				}	
			}
			string tarListStr = _infoStr.Substring(index + 1);
			resInfo._m_singleCondition = WCGSingleConditionGroupObj.readConditionGroupList(tarListStr, 
				"WCGABActionExecOperationRndCS");
        } catch (Exception e) {
			UnityEngine.Debug.LogException(e);
            throw;
        }
        return resInfo;
	}
}
