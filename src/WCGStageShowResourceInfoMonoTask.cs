/*
 * Queues a resource tip for the stage as a pooled tick task. dealAction pops a task, stores the
 * tip type, resource type, value, position and timeline, and adds the task to the battle manager.
 * _deal hands the same values to onShowResourceInfo. discard returns the task to
 * WCGStageShowResourceInfoTaskCache.
 */
using System;
using UnityEngine;

using GarvaFen;

using LitJson;



//================================================================
//  WCGStageShowResourceInfoMonoTask
//
/// <summary>
/// [TICK逻辑模块] 显示资源信息 任务（使用了缓存）
/// </summary>
public class WCGStageShowResourceInfoMonoTask : _AWCGBasicTickMonoTask
{
    private EWCGResourceTipType _m_eTipType = EWCGResourceTipType.ADD;
    private EWCGResouceType _m_eResType = EWCGResouceType.GOLD;
    private int _m_iValue = 0;
    /// <summary>
    /// Position is kept as a Vector3 but taken in and handed out as three separate floats.
    /// </summary>
    private Vector3 _m_vPos = Vector3.zero;
    private Int64 _m_lTimeline = 0;

    public WCGStageShowResourceInfoMonoTask()
    {
        _m_eTipType = EWCGResourceTipType.ADD;
        _m_eResType = EWCGResouceType.GOLD;
        _m_iValue = 0;
        _m_vPos = Vector3.zero;
        _m_lTimeline = 0;
    }

    /// <summary>
    /// Values pass through unchanged. For example, value 50 at (1, 0, 2) reaches onShowResourceInfo
    /// as 50, 1, 0, 2, with the same tip type, resource type and timeline.
    /// </summary>
    public static void dealAction(EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, Int64 _timeline)
    {
        WCGStageShowResourceInfoMonoTask actor = WCGSingleton<WCGStageShowResourceInfoTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGPlayAudioMonoTask pop Error!");
            return;
        }

        actor.setInfo(_tipType, _resType, _value, _x, _y, _z, _timeline);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public void setInfo(EWCGResourceTipType _tipType, EWCGResouceType _resType, int _value, float _x, float _y, float _z, Int64 _timeline)
    {
        _m_eTipType = _tipType;
        _m_eResType = _resType;
        _m_iValue = _value;
        // Set writes the components into the field in place; this works because _m_vPos is a
        // field, not a copy returned from a property.
        _m_vPos.Set(_x, _y, _z);
        _m_lTimeline = _timeline;
    }

    public void reset()
    {
        _m_eTipType = EWCGResourceTipType.ADD;
        _m_eResType = EWCGResouceType.GOLD;
        _m_iValue = 0;
        _m_vPos = Vector3.zero;
        _m_lTimeline = 0;
    }

    protected override void _deal()
    {
        // Splits the stored vector back into components in the same x, y, z order that setInfo
        // received them.
        _AWCGGStageBattle.instance.onShowResourceInfo(_m_eTipType, _m_eResType, _m_iValue, _m_vPos.x, _m_vPos.y, _m_vPos.z, _m_lTimeline);
    }

    public override void discard()
    {
        WCGSingleton<WCGStageShowResourceInfoTaskCache>.instance.pushBackCacheItem(this);
    }
}
