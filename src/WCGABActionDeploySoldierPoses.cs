/*
 * Deploys the team's remaining normal soldiers at one random deploy point in an area the map picks
 * at random for the team. A pooled count list is taken from the battle manager, filled by
 * calcSoldierInfo, and handed back in the finally block on every exit path. The point is chosen by
 * branch type, then each card's count, possibly scaled at random, is placed through the battle
 * interact singleton. read builds the action from the random flag, the minimum and maximum percent
 * and the branch type, separated by colons.
 */
using System;
using System.Collections.Generic;

public class WCGABActionDeploySoldierPoses : _AWCGBasicABAction {
	bool _m_bRandomNum;
	int _m_minPercent;
	int _m_maxPercent;
    EWCGDeployBranchType _m_eDeployBranchType;

    public WCGABActionDeploySoldierPoses() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.DEPLOY_SOLDIER_POSES;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		List<WCGActorCardMgr.WCGSoldierCount> recList = _ab.Team.BattleMgr.popSoldierCountList();
		try {
			calcSoldierInfo(recList, _ab.Team);
			// The min/max check applies even when random scaling is off; an empty list means no
			// card has normal soldiers left.
			if ( _m_minPercent > _m_maxPercent || recList.Count <= 0) {
				return EWCGABActionRes.FAIL;
			}
			DLMapPos posResult = GetFarthestMapPos(_ab.Team);
			WCGArea randArea = _ab.Team.BattleMgr.Map.getRandomArea(_ab.Team);
			if (randArea == null) {
				return EWCGABActionRes.FAIL;
			}
            // DEPUTY draws from DeployBranchs, MAIN from DeployMainBranchs, and any other type
            // from both joined with main points first; an empty source gives null and the action
            // fails.
            if (_m_eDeployBranchType == EWCGDeployBranchType.DEPUTY)
            {
                posResult = randArea.DeployBranchs.Count == 0 ? null : randArea.DeployBranchs[UnityEngine.Random.Range(0, randArea.DeployBranchs.Count)];
            }
            else if(_m_eDeployBranchType == EWCGDeployBranchType.MAIN)
            {
                posResult = randArea.DeployMainBranchs.Count == 0 ? null : randArea.DeployMainBranchs[UnityEngine.Random.Range(0, randArea.DeployMainBranchs.Count)];
            }
            else
            {
                List<DLMapPos> tempL = new List<DLMapPos>(randArea.DeployMainBranchs);
                tempL.AddRange(randArea.DeployBranchs);
                posResult = tempL.Count == 0 ? null : tempL[UnityEngine.Random.Range(0, tempL.Count)];
            }
			
			if(posResult == null) {
				return EWCGABActionRes.FAIL;
			}
			for (int i = 0; i < recList.Count; i++) {
				int count = recList[i].count;
				if (_m_bRandomNum) {
					// Percent is in ten-thousandths and the +1 makes the maximum reachable: with
					// min 5000 and max 10000, a draw of 7500 turns 8 soldiers into RoundToInt(8 *
					// 0.75) = 6.
					int randomNum = _m_minPercent + UnityEngine.Random.Range(0, _m_maxPercent - _m_minPercent + 1);
					float randomNumFloat = randomNum / 10000f;
					count = UnityEngine.Mathf.RoundToInt(recList[i].count * randomNumFloat);
				}
				// Scaling can round a small count to zero; such a card is skipped rather than
				// failing the action.
				if (count <= 0) {
					continue;
				}
				
				// One failed placement fails the whole action, and cards already placed stay
				// placed.
				if (!WCGSingleton<WCGBattleInteract>.instance.PutActor(posResult, recList[i].cardProduce.ActorData, recList[i].cardProduce.level, _ab.Team, count)) {
					return EWCGABActionRes.FAIL;	
        		}
			}
		return EWCGABActionRes.DONE_SUC;
		} finally {
			_ab.Team.BattleMgr.pushBackSoldierCountList(recList);
		}
	}

    /// <summary>
    /// Clears the list first because the pooled list may still hold entries from an earlier use.
    /// </summary>
    void calcSoldierInfo(List<WCGActorCardMgr.WCGSoldierCount> _recList, WCGBattleTeam _team) {
        _recList.Clear();
        for (int i = 0; i < _team.CardMgr.Count; i++) {
			WCGActorCardMgr.CardProduce cardProduce = _team.CardMgr[i];
			if (cardProduce.ActorData.actor_type != EWCGActorType.NORMAL) {
				continue;
			}
            int realHaveCount = cardProduce.RealHaveCount;
            if (realHaveCount <= 0) {
                continue;
            }
            _recList.Add(new WCGActorCardMgr.WCGSoldierCount() { cardProduce = _team.CardMgr[i], 
                count = realHaveCount});
        }
    }

    public static WCGABActionDeploySoldierPoses read(string _infoStr) {
        WCGABActionDeploySoldierPoses resInfo = new WCGABActionDeploySoldierPoses();
        try {
            string[] readStrList = _infoStr.Split(':');
            if (readStrList[0].Equals("true", StringComparison.OrdinalIgnoreCase)) {
                resInfo._m_bRandomNum = true;
            } else {
                resInfo._m_bRandomNum = false;
            }
			resInfo._m_minPercent = Int32.Parse(readStrList[1]);
			resInfo._m_maxPercent = Int32.Parse(readStrList[2]);
            resInfo._m_eDeployBranchType = (EWCGDeployBranchType)Enum.Parse(typeof(EWCGDeployBranchType), readStrList[3], true);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - DEPLOY_SOLDIER example: act_id:act_lvl:map_x:map_z:num Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
    }
}
