/*
 * Maps a battle task type enum value to its text key and random-text key.
 */
using UnityEngine;
using System;

// 战斗任务类型
[Serializable]
public class WCGBattleTaskTypeRefObj
{
    public EWCGBattleTaskType task_type;
    public string task_type_key;
    public string task_type_random_key;
}
