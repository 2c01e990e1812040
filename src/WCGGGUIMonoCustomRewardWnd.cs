/*
 * Builds a task reward grid from the reward table entry rewardId while the object is active, and
 * discards it when inactive. Enabling and disabling defer the decision to _check on the next frame
 * through a flag, so it acts once on the final state. Destruction checks immediately.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

// 自定义UI奖励

public class WCGGGUIMonoCustomRewardWnd : MonoBehaviour
{
    private bool _m_bNeedCheck = false;

    public long rewardId;// 奖励id 配置TaskRewardTable的Id
    public WCGGGUIMonoTaskRewardGrid rewardGridMono;

    private WCGGGUIWndTaskRewardGrid _m_rgRewardGrid;
   
    void OnEnable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDisable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDestroy()
    {
        _m_bNeedCheck = true;
        _check();
    }

    protected void _check()
    {
        if (false == _m_bNeedCheck || null == this || null == gameObject)
        {
            return;
        }

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
        {
            // The grid is built only once per active period. It is rebuilt only after an inactive
            // check has discarded it and cleared the field.
            if (_m_rgRewardGrid == null && null != rewardGridMono)
            {
                _m_rgRewardGrid = new WCGGGUIWndTaskRewardGrid(rewardGridMono);
                _m_rgRewardGrid.showWnd();

                List<ItemShowData> tItemList = new List<ItemShowData>();

                ItemShowData.findItemList(rewardId, tItemList);
                _m_rgRewardGrid.setItemList(false, tItemList.ToArray());

                tItemList.Clear();
            }
        }
        else
        {
            if (_m_rgRewardGrid != null)
            {
                _m_rgRewardGrid.discard();
            }
            _m_rgRewardGrid = null;
        }
    }

}
