/*
 * Reads task_id:task_state into a TEAM_BATTLE_TASK team condition that holds a battle task id and
 * the task state it is checked against.
 */
using System;
using UnityEngine;

public class WCGTeamConditionTeamBattleTaskStateJudge : _AWCGBasicTeamCondition
{
    #region 成员
    private long _m_lBattleTaskID;

    private EWCGBattleTaskState _m_eTaskState;
    #endregion

    #region 构造
    public WCGTeamConditionTeamBattleTaskStateJudge()
    {
    }
    #endregion

    #region 公共方法
    public long BattleTaskID
    {
        get { return _m_lBattleTaskID; }
    }

    public EWCGBattleTaskState TaskState
    {
        get { return _m_eTaskState;}
    }
    #endregion

    #region 实现接口
    public override EWCGTeamConditionType conditionType
    {
        get { return EWCGTeamConditionType.TEAM_BATTLE_TASK; }
    }
    public static WCGTeamConditionTeamBattleTaskStateJudge readCond(string _str)
    {
        WCGTeamConditionTeamBattleTaskStateJudge t_group = new WCGTeamConditionTeamBattleTaskStateJudge();
        // Split is outside the try, so a null string throws to the caller.
        string[] strArr = _str.Split(new char[] { ':' });
        // Both the id and the state are required, so fewer than two pieces is rejected. Later
        // pieces are ignored.
        if (strArr.Length < 2)
        {
            Debug.LogError("Team条件配置错误 - TEAM_BATTLE_TASK example: enum:task_id:task_state Error Str: " + _str);
            return null;
        }
        try
        {       
            // The id must be a whole number within long range, for example "42". Anything else
            // throws and the condition becomes null.
            t_group._m_lBattleTaskID = long.Parse(strArr[0]);

            // State names match regardless of case.
            t_group._m_eTaskState = (EWCGBattleTaskState)System.Enum.Parse(typeof(EWCGBattleTaskState), strArr[1], true);
            
            return t_group;
        }
        catch (System.Exception)
        {
            Debug.LogError("Team条件配置错误 - TEAM_BATTLE_TASK example: enum:task_id:task_state Error Str: " + _str);
            return null;
        }
    }
    #endregion
}
