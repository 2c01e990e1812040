using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCustomRechargeGoodsItem : WCGGGUIMonoRechargeShopGoodsItem {
    //该mono，一旦开始监听，必须等到mono销毁了，才能取消监听
    public long gameGoodsId; // "商品Id" >= 0才是有效的

    //表示每帧检查是否显示或消失, 节省不激活时的处理量
    private bool _m_bNeedCheck = false;

    protected void OnEnable() {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }
    protected void OnDisable() {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }
    /// <summary>
    /// Reported at once, because a deferred check would see the destroyed object and skip
    /// reporting. Clearing the flag makes the task queued by OnDisable a no-op.
    /// </summary>
    protected void OnDestroy() {
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomRechargeGoodsItemMgr>.instance.OnWndInactivated(this);
    }

    //检查是否开启显示或是否消失
    protected void _check() {
        // Only the first of several queued checks passes this test and reports.
        if (!_m_bNeedCheck || null == this || null == gameObject) {
            return;
        }

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy) {
            WCGSingleton<WCGCustomRechargeGoodsItemMgr>.instance.OnWndActivated(this);
        } else {
            WCGSingleton<WCGCustomRechargeGoodsItemMgr>.instance.OnWndInactivated(this);
        }
    }
}
