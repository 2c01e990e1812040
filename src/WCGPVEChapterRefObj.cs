/*
 * PVE chapter record with background, NPC prefab, unlock rules and star rewards. Star rewards are
 * parsed from 'stars:rewardId;...' text: getStarRewardList splits the entries and
 * getChapterStarRewardInfoObj parses each one.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using GarvaFen;

// PVE章节
[Serializable]
public class WCGPVEChapterRefObj : _IALBasicRefObj
{
    public long id;
    public string name;
    public long race_id;
    public WCGGTextureIndex chapter_bg;
    public WCGCommonAssetPathInfo npc_prefab; //npc     
    public string chapter_desc;
    public WCGTutorialConditionGroupObj unlock_condition;
    public int unlock_lv;
    public List<WCGChapterStarRewardInfoObj> star_reward_list;

    public long _refId
    {
        get { return id; }
    }
}

public class WCGSOPVEChapterRefSet : _TALSOBasicRefSet<WCGPVEChapterRefObj>
{
    //	固定
    static public string assetPath
    {
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "pve_chapter"; }
    }
}

[Serializable]
public class WCGChapterStarRewardInfoObj
{
    public int star_num;  //星数
    public long reward_id;  //获取奖励

    public static List<WCGChapterStarRewardInfoObj> getStarRewardList(string _priceStr)
    {
        // A null or empty string returns null, not an empty list, so callers must check for null.
        if (string.IsNullOrEmpty(_priceStr))
        {
            return null;
        }
        WCGChapterStarRewardInfoObj storeObjs = null;
        string[] priceStrorearray = _priceStr.Split(';');
        List<WCGChapterStarRewardInfoObj> reList = new List<WCGChapterStarRewardInfoObj>();
        string tempStore = string.Empty;
        for (int i = 0; i < priceStrorearray.Length; i++)
        {
            tempStore = priceStrorearray[i];
            // Empty entries, such as one after a trailing ';', are skipped, and entries the parser
            // rejects are left out. '3:2001;6:2002' gives star counts 3 and 6 with rewards 2001
            // and 2002.
            if (!tempStore.Equals(string.Empty))
            {
                storeObjs = getChapterStarRewardInfoObj(tempStore);
                if (storeObjs != null)
                {
                    reList.Add(storeObjs);
                }
            }
        }
        return reList;
    }

    public static WCGChapterStarRewardInfoObj getChapterStarRewardInfoObj(string _str)
    {
        string tempStr = string.Empty;
        WCGChapterStarRewardInfoObj reObj = new WCGChapterStarRewardInfoObj();
        tempStr = _str;
        if (!tempStr.Equals(string.Empty))
        {
            string[] thirdStr = tempStr.Split(':');
            // Requires exactly two fields, so '3:2001:9' or '3' is logged and gives null.
            // Non-numeric fields throw, since nothing here catches.
            if (thirdStr.Length == 2)
            {
                reObj.star_num = int.Parse(thirdStr[0]);
                reObj.reward_id = long.Parse(thirdStr[1]);
                return reObj;
            }
            else
            {
                Debug.LogError("解析WCGChapterStarRewardInfoObj信息错误, strValue=" + _str);
                return null;
            }
        }
        return null;
    }
}
