/*
 * Shows a random-card reward grid built from dropCardId while the object is active in the
 * hierarchy, and discards the grid when it is not. Enable and disable only raise a flag and queue
 * _check for the next frame. Several toggles within one frame therefore collapse into a single
 * check that reads the final active state. Destruction runs the check at once.
 */
using UnityEngine;
using GarvaFen;

// 自定义UI 奖励随机卡牌
public class WCGGGUIMonoCustomDropCardWnd : MonoBehaviour
{
    private bool _m_bNeedCheck = false;

    public int dropCardId = 0;// 随机卡牌id     配置 WCGShopBoxGoodsRandomCardTable 的id
    public WCGGGUIMonoShopBoxGoodsRandomGrid rewardGridMono;

    private WCGGGUIWndShopBoxGoodsRandomGrid _m_rgRewardGrid;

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
        // Run synchronously because a queued task would find the object already destroyed and exit
        // at the null == this guard.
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
            if (_m_rgRewardGrid == null && null != rewardGridMono)
            {
                _m_rgRewardGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(rewardGridMono);
                _m_rgRewardGrid.showWnd();
                _m_rgRewardGrid.SetDataByDrawcardId(dropCardId);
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
