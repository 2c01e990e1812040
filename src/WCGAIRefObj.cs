/*
 * AI opponent record keyed by id, holding difficulty, group, race and the actors it fields. A
 * static parser turns 'actorID:level;actorID:level' text into actor lists.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GarvaFen;

// AI
[Serializable]
public class WCGAIRefObj : _IALBasicRefObj
{
    // 先列表区
    public long id;                                    // id
    public int auto_battle_id;                         // 自动战斗编号
    public EWCGDifficulty difficulty;                  // 难度     
    public List<WCGSimpleActorInfo> normal_actor_info; // 具体英雄选择		list<ActorID:level;ActorID:level>
    public List<WCGSimpleActorInfo> hero_actor_info;   // 具体侠客选择		list<ActorID:level;ActorID:level>
    public long raceID;                                // 职业注入
    public int groupID;                                // 所属阵营

    public long _refId
    {
        get { return id; }
    }

    static public List<WCGSimpleActorInfo> readSimpleActorInfoList(string _str)
    {
        List<WCGSimpleActorInfo> retList = new List<WCGSimpleActorInfo>();
        // Splits before the empty check, so a null string throws here, while an empty string
        // returns an empty list. Empty entries are skipped.
        string[] frstStrArray = _str.Split(';');
        if (_str.Equals(string.Empty))
            return retList;
        for (int i = 0; i < frstStrArray.Length; ++i)
        {
            if (frstStrArray[i].Equals(string.Empty))
                continue;
            string[] sceStrArray = frstStrArray[i].Split(':');

            // An entry without ':' or with non-numeric parts throws inside the try, is logged and
            // dropped, and parsing continues. '1001:5;1002' yields only actor 1001 at level 5.
            try
            {
                WCGSimpleActorInfo newInfo = new WCGSimpleActorInfo();
                newInfo.actorID = long.Parse(sceStrArray[0]);
                newInfo.actorLevel = int.Parse(sceStrArray[1]);
                retList.Add(newInfo);
            }
            catch (Exception)
            {
                Debug.LogError("AI refObj init error, check AiFrom");
            }
        }
        return retList;
    }
}
