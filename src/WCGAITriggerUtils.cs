/*
 * Turns trigger configuration text into typed trigger objects. _AWCGBasicAITrigger.readAITrigger
 * picks an AI-trigger parser from its enum value. For team triggers,
 * WCGTeamTriggerObj.readTriggerList splits a ';'-separated list of "TYPE:info" entries and stores
 * each raw info string. The first read of triggerInfo hands that string to
 * _AWCGBasicTeamTrigger.readAITrigger, which chooses among the four team-trigger classes below.
 * Three of them log and return null on bad text; WCGTeamTriggerEffectID lets long.Parse throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// AI 可触发的推送数据
/// </summary>
public abstract class _AWCGBasicAITrigger
{
    /// <summary>
    /// Passes the info text to the parser for the given AI trigger type; any type without a case
    /// returns null.
    /// </summary>
    public static _AWCGBasicAITrigger readAITrigger(EWCGAITriggerType _triggerType, string _infoStr)
    {
        switch (_triggerType)
        {
            case EWCGAITriggerType.SET_AI_V:
                return WCGAITriggerSetIndexValue.read(_infoStr);
            case EWCGAITriggerType.CHG_AI_V:
                return WCGAITriggerChgIndexValue.read(_infoStr);
            case EWCGAITriggerType.SELF_TRIGGER:
                return WCGAITriggerSelfTrigger.read(_infoStr);
            case EWCGAITriggerType.START_TIMER:
                return WCGAITriggeStartTimer.read(_infoStr);
            case EWCGAITriggerType.START_OP:
                return WCGAITriggerStartOperation.read(_infoStr);
            case EWCGAITriggerType.SPECIAL:
                return WCGAITriggerSpecial.read(_infoStr);
            case EWCGAITriggerType.SELF_EFFECT:
                return WCGAITriggerSelfEffect.read(_infoStr);
            case EWCGAITriggerType.PRINT:
                return WCGAITriggerPrint.read(_infoStr);
            case EWCGAITriggerType.SHOW_NOTICE:
                return WCGAITriggerShowNotice.read(_infoStr);
            case EWCGAITriggerType.SHOW_ADD_NOTICE:
                return WCGAITriggerShowAddNotice.read(_infoStr);
            case EWCGAITriggerType.SHOW_SINGLE_NOTICE:
                return WCGAITriggerShowSingleNotice.read(_infoStr);
            case EWCGAITriggerType.ADD_CARD:
                return WCGAITriggerAddCard.read(_infoStr);
            case EWCGAITriggerType.ADD_PRODUCE_CARD:
                return WCGAITriggerAddProduceCard.read(_infoStr);
            case EWCGAITriggerType.SOUND_PLAY:
                return WCGAITriggerSoundPlay.read(_infoStr);
            case EWCGAITriggerType.TEAM_WIN:
                return WCGAITriggerTeamWin.read(_infoStr);
            case EWCGAITriggerType.TEAM_LOSE:
                return WCGAITriggerTeamLose.read(_infoStr);
            case EWCGAITriggerType.CAMP_WIN:
                return WCGAITriggerCampWin.read(_infoStr);
            case EWCGAITriggerType.CAMP_LOSE:
                return WCGAITriggerCampLose.read(_infoStr);
            case EWCGAITriggerType.SUM_T_POINT:
                return WCGAITriggerSumActorInPoint.read(_infoStr);
            case EWCGAITriggerType.SUM_T_POS:
                return WCGAITriggerSumActorInPos.read(_infoStr);
            case EWCGAITriggerType.SET_TUTORIAL_DONE:
                return WCGAITriggerSetTutorialDone.read(_infoStr);
            case EWCGAITriggerType.SHOW_TXT_NOTICE:
                return WCGAITriggerShowTxtNotice.read(_infoStr);
            case EWCGAITriggerType.TEAM_TRIGGER:
                return WCGAITriggerTeamTrigger.read(_infoStr);
            case EWCGAITriggerType.SHOW_TIP:
                return WCGAITriggerShowTip.read(_infoStr);
            case EWCGAITriggerType.CHG_AB_STATE:
                return WCGAITriggerChgABState.read(_infoStr);
            case EWCGAITriggerType.CHG_AB:
                return WCGAITriggerChgAB.read(_infoStr);
            case EWCGAITriggerType.SET_ACTOR_V:
                return WCGAITriggerSetActorValue.read(_infoStr);
            case EWCGAITriggerType.SET_SP_ACTOR_V:
                return WCGAITriggerSetSpActorValue.read(_infoStr);
            case EWCGAITriggerType.SET_BATTLE_V:
                return WCGAITriggerSetBattleValue.read(_infoStr);
            case EWCGAITriggerType.CHG_ACTOR_V:
                return WCGAITriggerChgActorValue.read(_infoStr);
            case EWCGAITriggerType.CHG_SP_ACTOR_V:
                return WCGAITriggerChgSpActorValue.read(_infoStr);
            case EWCGAITriggerType.CHG_BATTLE_V:
                return WCGAITriggerChgBattleValue.read(_infoStr);
            case EWCGAITriggerType.ADD_CAMP_RES:
                return WCGAITriggerAddCampRes.read(_infoStr);
            case EWCGAITriggerType.DEL_CAMP_RES:
                return WCGAITriggerDelCampRes.read(_infoStr);
            case EWCGAITriggerType.DO_TUTORIAL:
                return WCGAITriggerDoTutorialEffect.read(_infoStr);
            case EWCGAITriggerType.RMV_CONTROL:
                return WCGAITriggerRmvControl.read(_infoStr);
        }
        return null;
    }

    public abstract EWCGAITriggerType triggerType { get; }
}

/// <summary>
/// 小队 可触发的推送数据
/// </summary>
[Serializable]
public class WCGTeamTriggerObj
{
    /// <summary>
    /// Chooses which parser triggerInfo will use; set by readTriggerList or by serialized data.
    /// </summary>
    public EWCGTeamTriggerType triggerType;
    /// <summary>
    /// Raw text after the first ':', emptied after the first triggerInfo read.
    /// </summary>
    public string infoStr;

    /// <summary>
    /// NonSerialized, so a freshly deserialized object parses again.
    /// </summary>
    [NonSerialized]
    bool _m_bInit;

    [NonSerialized]
    _AWCGBasicTeamTrigger _m_cTriggerInfo;
    public _AWCGBasicTeamTrigger triggerInfo
    {
        get
        {
            // _m_bInit is set before the parse, so a parser that throws (such as
            // WCGTeamTriggerEffectID on a non-number) is not retried; later reads return null.
            if (!_m_bInit)
            {
                _m_bInit = true;
                _m_cTriggerInfo = _AWCGBasicTeamTrigger.readAITrigger(triggerType, infoStr);
                if (null == _m_cTriggerInfo)
                    Debug.LogError("事件数据读取失败:" + triggerType + ":" + infoStr);

                // Cleared after one attempt, including when the result was null.
                infoStr = string.Empty;
            }
            return _m_cTriggerInfo;
        }
    }

    /// <summary>
    /// Splits on ';' and then at the first ':' of each entry, so "SUMMON:typeName:1001:3" gives
    /// type SUMMON and info "typeName:1001:3". Type names match case-insensitively. A malformed or
    /// NONE entry makes the whole list null, and an unknown type name throws from Enum.Parse.
    /// </summary>
    public static List<WCGTeamTriggerObj> readTriggerList(string _str)
    {
        List<WCGTeamTriggerObj> recObjs = new List<WCGTeamTriggerObj>();

        string[] triggerArr = _str.Split(_sep_ObjSplit);
        foreach (string trigger in triggerArr)
        {
            // enum:id
            int idxAIType = trigger.IndexOf(_sep_TypeValueSplit);
            // -1 (no ':') and 0 (empty type name) both count as malformed.
            if (0 >= idxAIType)
                return null;
            string triggerTypeStr = trigger.Substring(0, idxAIType);
            EWCGTeamTriggerType aiType =
                (EWCGTeamTriggerType)Enum.Parse(typeof(EWCGTeamTriggerType), triggerTypeStr, true);
            string aiValueStr = trigger.Substring(idxAIType + 1);

            if (EWCGTeamTriggerType.NONE == aiType)
                return null;

            WCGTeamTriggerObj triggerObj = new WCGTeamTriggerObj();
            triggerObj.triggerType = aiType;
            triggerObj.infoStr = aiValueStr;

            recObjs.Add(triggerObj);
        }

        return recObjs;
    }

    /// <summary>
    /// Separator between entries.
    /// </summary>
    static char _sep_ObjSplit = ';';
    /// <summary>
    /// Separator between type name and info; only its first occurrence in an entry counts.
    /// </summary>
    static char _sep_TypeValueSplit = ':';
}
/// <summary>
/// 小队事件触发器
/// </summary>
public abstract class _AWCGBasicTeamTrigger
{
    /// <summary>
    /// Only four types have parsers; every other type, NONE included, gives null, which triggerInfo
    /// logs.
    /// </summary>
    public static _AWCGBasicTeamTrigger readAITrigger(EWCGTeamTriggerType _triggerType, string _infoStr)
    {
        if (_triggerType == EWCGTeamTriggerType.SUMMON)
            return WCGTeamTriggerSummon.read(_infoStr);
        if (_triggerType == EWCGTeamTriggerType.EFFECT_ID)
            return WCGTeamTriggerEffectID.read(_infoStr);
        if (_triggerType == EWCGTeamTriggerType.COMPLETE_BATTLE_TASK)
            return WCGTeamTriggerCompleteBattleTask.read(_infoStr);
        if (_triggerType == EWCGTeamTriggerType.DO_TUTORIAL)
            return WCGTeamTriggerDoTutorialEffect.read(_infoStr);

        return null;
    }
    public abstract EWCGTeamTriggerType triggerType { get; }
}
/// <summary>
/// 指挥官主动技能在小队那边的效果 召唤单位
/// </summary>
public class WCGTeamTriggerSummon : _AWCGBasicTeamTrigger
{
    public EWCGUnitType UnitType { get { return _m_lUnitType; } }
    public long ActorId { get { return _m_lActorId; } }
    public int Level { get { return _m_iLevel; } }

    /// <summary>
    /// Expects "unitType:actorId:level", because WCGTeamTriggerObj has already removed the type
    /// prefix; parts after the third are ignored. A short list and a parse failure both log the
    /// same message and return null.
    /// </summary>
    public static WCGTeamTriggerSummon read(string _infoStr)
    {
        WCGTeamTriggerSummon triggerEffect = new WCGTeamTriggerSummon();

        string[] strArr = _infoStr.Split(new char[] { ':' });

        if (strArr.Length < 3)
        {
            Debug.LogError("ai 指挥官技能SUMMON配置错误 正确配置: 枚举:单位类型:id:等级");
            return null;
        }

        try
        {
            triggerEffect._m_lUnitType = (EWCGUnitType)Enum.Parse(typeof(EWCGUnitType),strArr[0], true);
            triggerEffect._m_lActorId = long.Parse(strArr[1]);
            triggerEffect._m_iLevel = int.Parse(strArr[2]);
            return triggerEffect;
        }
        catch (Exception)
        {
            Debug.LogError("ai 指挥官技能SUMMON配置错误 正确配置: 枚举:单位类型:id:等级");
            return null;
        }
    }

    public override EWCGTeamTriggerType triggerType
    {
        get
        {
            return EWCGTeamTriggerType.SUMMON;
        }
    }

    EWCGUnitType _m_lUnitType;
    long _m_lActorId;
    int _m_iLevel;
}
/// <summary>
/// 添加 EffectID
/// </summary>
public class WCGTeamTriggerEffectID : _AWCGBasicTeamTrigger
{
    public List<long> EffectList { get { return _m_lEffectList; } }

    /// <summary>
    /// Each ':'-separated part is an effect id, e.g. "11:12" gives [11, 12]. There is no catch, so
    /// empty text or a non-number makes long.Parse throw to the caller.
    /// </summary>
    public static WCGTeamTriggerEffectID read(string _infoStr)
    {
        WCGTeamTriggerEffectID triggerEffect = new WCGTeamTriggerEffectID();

        string[] strArr = _infoStr.Split(new char[] { ':' });
        // Replaces the list created by the field initializer.
        triggerEffect._m_lEffectList = new List<long>();
        for (int i = 0; i < strArr.Length; ++i)
        {
            triggerEffect._m_lEffectList.Add(long.Parse(strArr[i]));
        }

        return triggerEffect;
    }

    public override EWCGTeamTriggerType triggerType
    {
        get
        {
            return EWCGTeamTriggerType.EFFECT_ID;
        }
    }

    List<long> _m_lEffectList = new List<long>();
}
/// <summary>
/// 完成战斗任务; 当 EWCGTeamTriggerType.COMPLETE_BATTLE_TASK	完成战斗任务 
/// </summary>
public class WCGTeamTriggerCompleteBattleTask : _AWCGBasicTeamTrigger
{
    public long battleTaskId{get { return _m_lBattleTaskId; } }

    /// <summary>
    /// The whole text is one task id; empty or unparsable text is logged and gives null.
    /// </summary>
    public static WCGTeamTriggerCompleteBattleTask read(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - " + typeof(WCGTeamTriggerCompleteBattleTask).ToString()
                + " example: enum:taskId， Error Str: " + _str);
            return null;
        }

        try
        {
            return new WCGTeamTriggerCompleteBattleTask()
            {
                _m_lBattleTaskId = long.Parse(_str),
            };
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - " + typeof(WCGTeamTriggerCompleteBattleTask).ToString()
               + " example: enum:taskId， Error Str: " + _str);
            return null;
        }
    }

    public override EWCGTeamTriggerType triggerType
    {
        get
        {
            return EWCGTeamTriggerType.COMPLETE_BATTLE_TASK;
        }
    }

    long _m_lBattleTaskId;
}
/// <summary>
///  施放 tutorial effect
/// </summary>
public class WCGTeamTriggerDoTutorialEffect:_AWCGBasicTeamTrigger
{
    /// <summary>
    /// Holds whatever WCGTutorialEffectSerializeInfo.readEffectList returned.
    /// </summary>
    public List<WCGTutorialEffectSerializeInfo> tutorialEffectList { get { return _m_lTutorialEffectList; } }
    List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;

    /// <summary>
    /// The whole text goes to WCGTutorialEffectSerializeInfo.readEffectList. Empty text, or any
    /// exception from that call, is logged and gives null.
    /// </summary>
    public static WCGTeamTriggerDoTutorialEffect read(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - " + typeof(WCGTeamTriggerDoTutorialEffect).ToString()
                + " example: 枚举:tutorial effect字符串， Error Str: " + _str);
            return null;
        }

        try
        {
            return new WCGTeamTriggerDoTutorialEffect()
            {
                _m_lTutorialEffectList = WCGTutorialEffectSerializeInfo.readEffectList(_str),
            };
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - " + typeof(WCGTeamTriggerDoTutorialEffect).ToString()
               + " example: 枚举:tutorial effect字符串， Error Str: " + _str);
            return null;
        }
    }
    public override EWCGTeamTriggerType triggerType
    {
        get
        {
            return EWCGTeamTriggerType.DO_TUTORIAL;
        }
    }
}
