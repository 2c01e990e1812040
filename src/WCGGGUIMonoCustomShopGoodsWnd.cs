/*
 * Shows the reward card grid of one shop goods entry while the object is active. _check runs a
 * frame after enable or disable, and at once on destroy. It looks up the shop manager for shopType
 * and the goods info for shopGoodsId, then builds the grid from that info. When the object is
 * inactive, it discards the grid.
 */
using UnityEngine;
using GarvaFen;

// 自定义商品奖励卡牌
public class WCGGGUIMonoCustomShopGoodsWnd : MonoBehaviour
{
    private bool _m_bNeedCheck = false;

    public EWCGShopType shopType;
    public int shopGoodsId;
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
            LANRARIACommonShopMgr tMgr = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopMgr(shopType);

            // If the shop or the goods are not found, the check ends without building anything.
            // The flag is already cleared, so it is not retried until the next enable or disable.
            if (tMgr == null)
            {
                return;
            }

            var tGoodsInfo = tMgr.getShopGoodsInfoByGoodsId(shopGoodsId);
            if (tGoodsInfo == null)
            {
                return;
            }

            if (_m_rgRewardGrid == null && null != rewardGridMono)
            {
                _m_rgRewardGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(rewardGridMono);
                _m_rgRewardGrid.showWnd();
                _m_rgRewardGrid.refreshBoxRandomGridItem(tGoodsInfo);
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
