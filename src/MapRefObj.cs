/*
 * Map geometry records (points, segments, areas) plus population steps that turn a population
 * share into a production reward. Step data arrives as text. readWCGCityPopulationStep splits it
 * into one block per city level and hands each block to readPopulationStepList.
 * getWCGPopulationResRewardPer then picks the step that a given population share has passed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class WCGPointObj
{
    public int point_id;
    public DLMapPos pos;
    public int radius;

    public override string ToString()
    {
        // Prints position and radius only; point_id is not part of the text.
        return string.Format("{0} : {1}", this.pos, this.radius);
    }
}

[Serializable]
public class WCGSegmentObj
{
    public int segment_id;  // 编号
    public int groupId;     // 组编号
    public int point_id;    // 点起点
    public int next_point_id;     // 点终点
    public int research_distance; // 研究距离
    public int area_id;           // 攻防战区域编号
    public bool is_research_enable; // 能否进行研究
    public int put_actor_segment_guide_id;  // 放置英雄路段引导id
}

[Serializable]
public class WCGAreaObj
{
    public int area_id;         // 区域编号
    public int groupId;         // 组编号
    public DLMapPos pos_a;      // 区域起点
    public DLMapPos pos_b;      // 区域终点
    public List<DLMapPos> point_list;      // 建筑位置列表
    public List<int> deploy_main_branch;    // 部署主路段
    public List<int> deploy_branch;         // 部署副路段
}

[Serializable]
public class WCGPopulationStep
{
    public int populationPer;  // 人口占比
    public int resRewardPer;   // 人口占比产能奖励
    public EWCGPopulationStepType stepType;   // 步骤类型

    public static List<WCGPopulationStep> readPopulationStepList(string _str)
    {
        // Parses 'populationPer:resRewardPer[:stepType]' entries joined by ';', so '50:10;80:20'
        // gives steps (50,10) and (80,20). Empty entries and entries with fewer than two fields
        // are skipped. A non-numeric value or an unknown type name throws out of the method, since
        // nothing here catches.
        var retList = new List<WCGPopulationStep>();
        if (string.IsNullOrEmpty(_str))
        {
            return retList;
        }

        var arrStep = _str.Split(';');
        foreach (string stepStr in arrStep)
        {
            if (string.IsNullOrEmpty(stepStr))
            {
                continue;
            }
            string[] arrTemp = stepStr.Split(':');
            if (arrTemp.Length < 2)
            {
                continue;
            }
            var newInfo = new WCGPopulationStep();
            newInfo.populationPer = int.Parse(arrTemp[0]);
            newInfo.resRewardPer = int.Parse(arrTemp[1]);
            // Without a third field, stepType keeps the enum's default value. The type name
            // matches case-insensitively.
            if (arrTemp.Length > 2)
            {
                newInfo.stepType = (EWCGPopulationStepType)Enum.Parse(typeof(EWCGPopulationStepType), arrTemp[2], true);
            }
            retList.Add(newInfo);
        }

        return retList;
    }
}

[Serializable]
public class WCGCityLevelPopulationStep
{
    public int city_level;  // 城中心等级
    public List<WCGPopulationStep> population_step_list;

    public WCGPopulationStep getWCGPopulationResRewardPer(float _populationPer)
    {
        // A share of exactly zero, or a missing step list, yields null.
        if (_populationPer == 0 || population_step_list == null)
        {
            return null;
        }

        WCGPopulationStep reStep = null;
        WCGPopulationStep tempStep = null;
        for (int i = 0; i < population_step_list.Count; i++)
        {
            tempStep = population_step_list[i];
            if (tempStep == null)
            {
                continue;
            }
            // Keeps the step with the largest populationPer strictly below the share. With steps
            // 50 and 80, a share of 90 picks 80, exactly 80 picks 50, and 30 picks nothing and
            // returns null. List order does not matter, and null entries are skipped.
            if (_populationPer > tempStep.populationPer)
            {
                if (reStep == null || tempStep.populationPer > reStep.populationPer)
                {
                    reStep = tempStep;
                }
            }
        }

        return reStep;
    }

    public static List<WCGCityLevelPopulationStep> readWCGCityPopulationStep(string _str)
    {
        var retList = new List<WCGCityLevelPopulationStep>();
        if (string.IsNullOrEmpty(_str))
        {
            return retList;
        }

        var arrCitystep = _str.Split('|');
        foreach (string cityStr in arrCitystep)
        {
            if (string.IsNullOrEmpty(cityStr))
            {
                continue;
            }

            var newInfo = new WCGCityLevelPopulationStep();
            // Splits at the first ':' only, so the rest keeps its own ':' separators for the step
            // parser. '3:50:10;80:20' gives city_level 3 and the steps '50:10;80:20'. Blocks
            // without ':' are skipped; a non-numeric level throws.
            int index = cityStr.IndexOf(':');
            if (index == -1)
            {
                continue;
            }
            newInfo.city_level = int.Parse(cityStr.Substring(0, index));
            newInfo.population_step_list = WCGPopulationStep.readPopulationStepList(cityStr.Substring(index+1));

            retList.Add(newInfo);
        }

        return retList;
    }
}
