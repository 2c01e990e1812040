/*
 * Answers one of a fixed set of named checks chosen by the condition's SpecialType, each of which
 * reads a manager singleton. The checks cover daily first-win and grade-reward state, story
 * progress, summon stone counts, activities, guild sign-in, daily tasks, the equitable arena,
 * version-up rewards, the recharge function switch and the player's client state. FALSE and any
 * type not listed in the switch give false.
 */
using UnityEngine;

public class TutorialSpecialDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.SPECIAL;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionSpecialcs _conditionSpecialcs = (_condition as WCGTutorialConditionSpecialcs);

        switch (_conditionSpecialcs.SpecialType)
        {
            case EWCGTutorialConSpecialType.CAN_GET_VIC:
                {
                    // This case and HAS_GET_VIC read the same first-win State, FINISHED here and
                    // REWARDED there, so the two can never be true at once.
                    return WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo.State == EWCGDailyFirstWinState.FINISHED;
                }
            case EWCGTutorialConSpecialType.CAN_STORY:
                {
                    // True while any PVE level is still unpassed, since it negates isALLPass.
                    return ! WCGSingleton<WCGPVEInfoMgr>.instance.isALLPass();
                }
            case EWCGTutorialConSpecialType.HAS_GET_GRADE_D:
                {
                    return WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyGradeRewardInfo.CanFetch();
                }
            case EWCGTutorialConSpecialType.HAS_GET_VIC:
                {
                    return WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo.State == EWCGDailyFirstWinState.REWARDED;
                }
            case EWCGTutorialConSpecialType.NO_SUMMON_OPEN:
                {
                    return WCGSingleton<SummonStoneMgr>.instance.isAllSummonStoneNotOnUnlockingState();
                }
            case EWCGTutorialConSpecialType.SUMMON_EMPTY:
                {
                    // Empty means there are no stones at all. Full, below, means the stone count
                    // exactly equals summon_poz_num from the general config, for example 4 of 4.
                    return WCGSingleton<SummonStoneMgr>.instance.StoneCount() == 0;
                }
            case EWCGTutorialConSpecialType.SUMMON_FULL:
                {
                    return WCGSingleton<SummonStoneMgr>.instance.StoneCount() == (WCGSingleton<WCGRefCoreMgr>.instance.general.summon_poz_num);
                }
            case EWCGTutorialConSpecialType.HAS_ACTIVITY:
                {
                    // True when the activity manager holds any activity.
                    return WCGSingleton<WCGActivityMgr>.instance.ActivityCount != 0;
                }
            case EWCGTutorialConSpecialType.HAS_GUILD_CHECK:
                {
                    // The guild is checked for null first, so isDailySigned is read only when the
                    // player has a guild. Both checks must pass.
                    if (WCGSingleton<WCGGuildMgr>.instance.guild == null)
                        return false;

                    if (! WCGSingleton<WCGGuildMgr>.instance.guild.isDailySigned)
                        return false;

                    return true;
                }
            case EWCGTutorialConSpecialType.DAILY_TASK_NEW:
                {
                    // Needs the daily task function to be unlocked and a leftDailyTaskRemainTime
                    // of zero or less. Any positive time left blocks this case.
                    return WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(EWCGLockFuncType.DAILY_TASK) && ! (WCGSingleton<WCGTaskMgr>.instance.leftDailyTaskRemainTime > 0);
                }
            case EWCGTutorialConSpecialType.DAILY_TASK_REACH:
                {
                    return WCGSingleton<WCGTaskMgr>.instance.checkHasReachTask();
                }
            case EWCGTutorialConSpecialType.DAILY_TASK_ACTIVE_BOX_REACH:
                {
                    return WCGSingleton<WCGTaskMgr>.instance.checkHasActiveBoxReward();
                }
            case EWCGTutorialConSpecialType.EQUITABLE_ARENA_FIGHTING:
                {
                    // True whenever an equitable arena info is current.
                    return WCGSingleton<WCGEquitableArenaMgr>.instance.CurEquitableArenaInfo != null;
                }
            case EWCGTutorialConSpecialType.EQUITABLE_REWARD: {
                return WCGSingleton<WCGEquitableArenaMgr>.instance.isRewardNotGet();
            }
            case EWCGTutorialConSpecialType.C_NEW_VERSION: {
                // A missing camera, version info or player info gives false before any of them is
                // read.
                if (WCGSingleton<WCGGame>.instance.mainCamera == null
                    || WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo == null
                    || WCGSingleton<WCGPlayerMgr>.instance.playerInfo == null)
                {
                    return false;
                }
					
                // A LAST_TAKE_VERSION of zero gives false without computing a reward.
                if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LAST_TAKE_VERSION] == 0)
                    return false;

                // True only when calNewVersionReward finds a reward entry for the new client
                // version.
                WCGVersionUpRewardRefObj _ref = WCGSingleton<WCGPlayerMgr>.instance.calNewVersionReward(WCGGameResCore.instance.NewClientVersion);

                return _ref != null;
            }
            case EWCGTutorialConSpecialType.FALSE:
            {
                return false;
            }
            case EWCGTutorialConSpecialType.C_RECHARGE_FUNCTION:
            {
                return WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_RECHARGEFUNCTION);
            }
            case EWCGTutorialConSpecialType.IS_IDLE:
            {
                // True when the current state of the player's state machine is IDLE.
                return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state == EWCGUserClientState.IDLE;
            }
        }

        return false;
    }
}
