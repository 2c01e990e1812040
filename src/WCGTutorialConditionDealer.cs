/*
 * Checks one tutorial condition against live client state. Each dealer names the
 * EWCGTutorialConditionType it is stored under and reads singletons or static UI fields: player
 * info, tutorial progress, unlocked functions, activities, achievements, cards and server time.
 * The condition is cast with as to its concrete class, so it must match the dealer's type or a
 * null reference follows. None of these dealers read _varVariableInfo.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using GarvaFen;

#region 基类
/// <summary>
/// conditionType is the table slot the deal singleton stores the dealer in. isEnable receives the
/// condition already chosen for that type.
/// </summary>
public abstract class _AWCGBasicTutorialConditionDealer {
    protected _AWCGBasicTutorialConditionDealer() { }

    public abstract EWCGTutorialConditionType conditionType { get; }
    public abstract bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo);
}
#endregion

public class TutorialFalseDealer : _AWCGBasicTutorialConditionDealer {
    public TutorialFalseDealer() { }
    public override EWCGTutorialConditionType conditionType {
        get { return EWCGTutorialConditionType.NONE; }
    }

    /// <summary>
    /// Registered under NONE and always false. Group evaluation routes NONE leaves to their
    /// children, so only a direct call with a NONE condition reaches it.
    /// </summary>
    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        return false;
    }
}

public class TutorialPlayerLevelDealer : _AWCGBasicTutorialConditionDealer
{
    public TutorialPlayerLevelDealer() { }
    public override EWCGTutorialConditionType conditionType {
        get { return EWCGTutorialConditionType.TUTORIAL_PLAYER_LEVEL; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        WCGTutorialConditionPlayerLevel _con = _condition as WCGTutorialConditionPlayerLevel;
        // The player level is read from player info and cast to int before the range check.
        return _con.RangeLevel.inRange((int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL]);
    }
}

public class TutorialDoneIdDealer : _AWCGBasicTutorialConditionDealer {
    public TutorialDoneIdDealer() { }
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.TUTORIAL_DONE_TUTORIAL_ID; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionDoneTutorialID _con = _condition as WCGTutorialConditionDoneTutorialID;
        return WCGSingleton<WCGOutCombatTutorialMgr>.instance.isTutorialDone(_con.doneTutorialID);
    }
}

public class TutorialStageSceneDealer : _AWCGBasicTutorialConditionDealer
{
    public TutorialStageSceneDealer() { }
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.TUTORIAL_STAGE_SCENE; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionStageScene _con = _condition as WCGTutorialConditionStageScene;
        EWCGUIStageType curGameStageType = _ATWCGBasicGameStage.curWCGGameStageType;
        EWCGUIViewType curUIViewType = _AWCGBasicUIScene.curWCGUIViewType;
        EWCGUISceneType curUISceneType = _AWCGBasicUIScene.curWCGUISceneType;
        // All three must match at once: the game stage type, the UI scene type and the UI view
        // type.
        return curGameStageType == _con.stageType
            && curUISceneType == _con.sceneType && curUIViewType == _con.viewType;
    }
}

public class TutorialChangeName : _AWCGBasicTutorialConditionDealer
{
    public TutorialChangeName() { }

    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.CHANGE_NAME; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionChangeName _con = _condition as WCGTutorialConditionChangeName;

        // Holds only when the player name equals "@" followed by the UID, so UID 123 needs the
        // name "@123". The configured PVE level must also be passed and the current view must be
        // DEFAULT.
        return (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName == "@" + WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
               && WCGSingleton<WCGPVEInfoMgr>.instance.isPVELevelPass(_con.levelId)
               && _AWCGBasicUIScene.curWCGUIViewType == EWCGUIViewType.DEFAULT;
    }
}

public class TutorialUnlockFunc : _AWCGBasicTutorialConditionDealer
{
    public TutorialUnlockFunc() { }

    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.UNLOCK_FUNC; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionUnlockFunc _con = _condition as WCGTutorialConditionUnlockFunc;
        // Holds exactly when the unlock manager reports the configured function as unlocked.
        return WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(_con.funcType);
    }
}

public class TutorialPlayerParamDealer : _AWCGBasicTutorialConditionDealer {
    public TutorialPlayerParamDealer() { }
    public override EWCGTutorialConditionType conditionType {
        get { return EWCGTutorialConditionType.PLAYER_PARAM; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        WCGTutorialConditionPlayerParam _con = _condition as WCGTutorialConditionPlayerParam;
        // The configured player parameter is cast to int, which truncates values outside the int
        // range before the range check.
        return _con.RangeValue.inRange((int)(WCGSingleton<WCGPlayerMgr>.instance.playerInfo[_con.ParamType]));
    }
}

public class TutorialPlayerWinTimesDealer : _AWCGBasicTutorialConditionDealer {
    public TutorialPlayerWinTimesDealer() { }
    public override EWCGTutorialConditionType conditionType {
        get { return EWCGTutorialConditionType.WIN_TIMES_REACH; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        WCGTutorialConditionPlayerWinTimes _con = _condition as WCGTutorialConditionPlayerWinTimes;
        // Checks the player's total victories against the configured range.
        return _con.RangeWinTimes.inRange((int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.TOTALVICTORY]);
    }
}

public class TutorialActivityCounterDealer : _AWCGBasicTutorialConditionDealer {
    public TutorialActivityCounterDealer() { }
    public override EWCGTutorialConditionType conditionType {
        get { return EWCGTutorialConditionType.ACTIVITY_COUNTER; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo) {
        WCGTutorialConditionActivityCounter _con = _condition as WCGTutorialConditionActivityCounter;
        WCGActivityInfo _info = WCGSingleton<WCGActivityMgr>.instance.getActivityInfo(_con.activityId);
        // An activity id with no info logs an error and fails rather than throwing.
        if (_info == null) {
            Debug.LogError("找不到配置的对应的活动数据, 条件配置的活动id： " + _con.activityId);
            return false;
        }

        return _con.RangeValue.inRange((int)_info.counter);
    }
}

public class TutorialCollectCardCountDealer : _AWCGBasicTutorialConditionDealer
{
    public TutorialCollectCardCountDealer() { }

    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.COLLECT_CARD_COUNT; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionCollectCardCount _con = _condition as WCGTutorialConditionCollectCardCount;

        // The card manager counts cards matching quality, actor type, level range and race, and
        // that count is checked against RangeValue.
        return _con.RangeValue.inRange(WCGSingleton<WCGCardInfoMgr>.instance.getQualityCardCount(_con.quality, _con.actorType, _con.Rangelevel, _con.raceId));
    }
}

public class TutorialAssignDayOfWeekDealer : _AWCGBasicTutorialConditionDealer
{
    public TutorialAssignDayOfWeekDealer() { }

    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ASSIGN_DAY_OF_WEEK; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionAssignDayOfWeek _con = _condition as WCGTutorialConditionAssignDayOfWeek;

        // The server zone offset in hours is converted to milliseconds in long arithmetic and
        // added to now. ServerTimeZone 8 adds 8 * 1000 * 3600 = 28,800,000 ms before the weekday
        // is taken.
        long _targetTime = ALCommon.getNowTimeMill() + (long)WCGSingleton<WCGGame>.instance.ServerTimeZone * 1000 * 3600;

        // The weekday of the shifted time is compared with the configured dayOfWeekValue by
        // WCGCommon.IsDayOfWeek.
        return WCGCommon.IsDayOfWeek((DayOfWeek)(ALCommon.getDateTimeByTimeTag(_targetTime).DayOfWeek), _con.dayOfWeekValue);
    }
}

public class TutorialAchieveCounterDealer : _AWCGBasicTutorialConditionDealer
{
    public TutorialAchieveCounterDealer() { }
    public override EWCGTutorialConditionType conditionType
    {
        get { return EWCGTutorialConditionType.ACHIEVE_COUNTER; }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionAchieveCounter _con = _condition as WCGTutorialConditionAchieveCounter;
        WCGAchieveInfo _info = WCGSingleton<WCGAchieveMgr>.instance.getAchimentInfo(_con.AchieveId);
        // A missing achievement logs an error and fails. Otherwise its Counter, cast to int, is
        // checked against the configured range.
        if (_info == null)
        {
            Debug.LogError("找不到配置的对应的成就数据, 条件配置的活动id： " + _con.AchieveId);
            return false;
        }

        return _con.RangeValue.inRange((int)_info.Counter);
    }
}
