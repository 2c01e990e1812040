/*
 * PVE level record that places a level in a chapter and points at the dungeon supplying its
 * battle. It also holds icons, UI position, reward, AI opponents, battle tasks and an unlock rule.
 * Its ref set names the 'pve_level' table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GarvaFen;

// PVE关卡
[Serializable]
public class WCGPVELevelRefObj : _IALBasicRefObj
{
    public long id;
    public long chapter_id;
    public long dungeon_id;  //#通过对战ID可以得到地图等！
    public string name;      //#关卡名
    public string level_des; // 关卡描述
    public WCGGSpriteIndex icon;
    public WCGGTextureIndex level_detail_icon;
    public Vector2 ui_pos;       //#关卡地图界面图标位置

    public long rewardId;    // 通过显示
    public List<long> ai_id_list;  //#电脑敌人英雄ID   
    public bool can_repeat_challenge;  //#是否可以重新挑战
    public List<long> battle_task_id_list;   //战斗任务Id

    public WCGTutorialConditionGroupObj unlock_condition;

    public long _refId
    {
        get { return id; }
    }
}

public class WCGSOPVELevelRefSet : _TALSOBasicRefSet<WCGPVELevelRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "pve_level"; }
    }
}
