/*
 * Player level records holding experience, rewards, summon weights and daily incitement limits by
 * quality. Quality-count pairs come from 'quality:count;...' text through
 * WCGDonateQualityNum.readList. getQualiyDonateNum reads the limit for one quality from
 * donate_max_num.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

[Serializable]
public class WCGDonateQualityNum
{
    public EWCGQuality quality;    //名将品质
    public int count;          //煽动对象数量

    static public List<WCGDonateQualityNum> readList(string _str)
    {
        List<WCGDonateQualityNum> retList = new List<WCGDonateQualityNum>();

        // A null string throws here. An empty string gives one empty entry, which the length check
        // below skips.
        string[] frstStrArray = _str.Split(';');
        for (int i = 0; i < frstStrArray.Length; ++i)
        {
            string[] sceStrArray = frstStrArray[i].Split(':');
            if (sceStrArray.Length < 2)
            {
                continue;
            }
            // Quality names match case-insensitively. A bad name or count drops that entry
            // silently, with nothing logged.
            try
            {
                WCGDonateQualityNum newInfo = new WCGDonateQualityNum();
                newInfo.quality = (EWCGQuality)Enum.Parse(typeof(EWCGQuality), sceStrArray[0], true);
                newInfo.count = Int32.Parse(sceStrArray[1]);
                retList.Add(newInfo);
            }
            catch (Exception)
            {

            }
        }

        return retList;
    }
}


[Serializable]
public class WCGExplevelRefObj : _IALBasicRefObj
{
    public int level;
    public long levle_exp;
    public long reward_id;
    public long daily_first_win_reward_id;
    public List<WCGLevelSummonWeight> summon_list;

    public List<WCGDonateQualityNum> quality_req_donate_num;        // 煽动任务对应的名将品质
    public List<WCGDonateQualityNum> donate_max_num;                // 每日煽动名将数量上限
    public int daily_donate_point_max_num;                          // 每日煽动人数上限

    public long _refId
    {
        // Records are keyed by level rather than by a separate id field.
        get { return level; }
    }

    // 获取煽动配置
    public int getQualiyDonateNum(EWCGQuality _quality)
    {
        // Returns the count of the first entry with the given quality. A missing list or no match
        // gives 0, so an unlisted quality reads as a limit of zero.
        if (donate_max_num == null)
            return 0;
           
        WCGDonateQualityNum qualityNum = null;
        for (int i = 0; i < donate_max_num.Count; ++i)
        {
            qualityNum = donate_max_num[i];
            if (qualityNum == null)
                continue;

            if (qualityNum.quality == _quality)
            {
                return qualityNum.count;
            }
        }
        return 0;
    }
}

public class WCGLevelSummonWeight
{
    public long summonId;
    public int weight;
}
