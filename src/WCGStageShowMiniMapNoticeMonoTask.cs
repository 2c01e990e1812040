/*
 * Queues a minimap notice at a world position as a pooled tick task. dealAction pops a task from
 * WCGStageShowMiniMapNoticeTaskCache, stores the position and notice type, and adds the task to
 * the battle manager. _deal passes both values to the stage's showMiniMapNoticeInfo, and discard
 * pushes the task back.
 */
using UnityEngine;

using GarvaFen;

using LitJson;



//================================================================
//  WCGStageShowMiniMapNoticeMonoTask
//
/// <summary>
/// [TICK逻辑模块] 显示小地图提示信息 任务（使用了缓存）
/// </summary>
public class WCGStageShowMiniMapNoticeMonoTask : _AWCGBasicTickMonoTask
{
    private Vector3 _m_vPos = Vector3.zero;
    /// <summary>
    /// BUILDINGDONE is the idle value that both the constructor and reset restore, so an unused
    /// task looks the same as one queued for that type.
    /// </summary>
    private EWCGMiniMapNoticeType _m_eNoticeType = EWCGMiniMapNoticeType.BUILDINGDONE;

    public WCGStageShowMiniMapNoticeMonoTask()
    {
        _m_vPos = Vector3.zero;
        _m_eNoticeType = EWCGMiniMapNoticeType.BUILDINGDONE;
    }

    public static void dealAction(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
        WCGStageShowMiniMapNoticeMonoTask actor = WCGSingleton<WCGStageShowMiniMapNoticeTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGStageShowMiniMapNoticeMonoTask pop Error!");
            return;
        }

        actor.setInfo(_worldPos, _noticeType);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public void setInfo(Vector3 _worldPos, EWCGMiniMapNoticeType _noticeType)
    {
        // Vector3 is a struct, so the position is copied, and later changes to the caller's vector
        // do not affect the queued notice.
        _m_vPos = _worldPos;
        _m_eNoticeType = _noticeType;
    }

    public void reset()
    {
        _m_vPos = Vector3.zero;
        _m_eNoticeType = EWCGMiniMapNoticeType.BUILDINGDONE;
    }

    protected override void _deal()
    {
        _AWCGGStageBattle.instance.showMiniMapNoticeInfo(_m_vPos, _m_eNoticeType);
    }

    public override void discard()
    {
        WCGSingleton<WCGStageShowMiniMapNoticeTaskCache>.instance.pushBackCacheItem(this);
    }
}
