/*
 * Map record holding names, icon, terrain, segments, points, areas, map and camera bounds, camera
 * size limits, surrender timing and population step tables. getPopulationStepInfo picks the step
 * table for a city-center level, and WCGCityLevelPopulationStep then searches that table by
 * population share. getPoint finds a point by id.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGMapRefObj : _IALBasicRefObj
{
    //******************************列表数据************************************
    public long mapId;                        //Id
    public string name;                       //中文名
    public string desc;                       //中文描述    
    public WCGGTextureIndex icon;             //图标
    public WCGGTextureIndex minimap;          //小地图
    public WCGGTerrainIndex terrian;

    public List<int> player_group_list;    // 阵营信息

    //******************************通用数据************************************
    public List<WCGSegmentObj> segmentList;
    public List<WCGPointObj> pointList;               // 刷新点数据
    public List<WCGAreaObj> areaList;
    public List<WCGCityLevelPopulationStep> population_step_list;                 // 人口上限配置
    public List<WCGBattleSpecialNoticeInfo> special_notice_list; // 战场道具栏需触发的明雷

    public DLMapPos pos_a;
    public DLMapPos pos_b;

    public DLMapPos Cam_Pos_a;
    public DLMapPos Cam_Pos_b;

    public float shadow_alpha;		// 阴影亮度
    public int min_camera_size;		// 最小尺寸
    public int max_camera_size;		// 最大尺寸

    public long surrender_time;     // 投降倒数时间(单位秒)
    public long surrender_cd;       // 投降CD时间(单位秒)

    public WCGGTextureIndex tex_sandtable;

    public long _refId
    {
        get { return mapId; }
    }

    // 通过城中心最大等级获取人口上限步骤配置
    public WCGCityLevelPopulationStep getPopulationStepInfo(int _cityLvl)
    {
        // Matches the level exactly, and the first hit wins. Null entries are skipped, and an
        // unlisted level returns null. population_step_list must be set.
        for (int i = 0; i < population_step_list.Count; i++)
        {
            if (population_step_list[i] != null && population_step_list[i].city_level == _cityLvl)
            {
                return population_step_list[i];
            }
        }

        return null;
    }

    #region 地图点和段相关

    // 返回点数据
    public WCGPointObj getPoint(int _pointId)
    {
        // Linear search by point_id; returns null when no point matches.
        for (int i = 0; i < pointList.Count; ++i)
        {
            var obj = pointList[i];
            if (obj.point_id == _pointId)
                return obj;
        }
        return null;
    }

    #endregion
}
