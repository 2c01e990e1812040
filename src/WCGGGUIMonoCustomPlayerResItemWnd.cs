/*
 * Keeps a text label showing the player's amount of one currency. When the object is found active,
 * it writes the current value and subscribes to the resource manager's change event. When it is
 * found inactive, it unsubscribes, so only enabled labels react. The state is checked one frame
 * after enable or disable, and at once on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 自定义UI玩家资源-道具(替代UI部分功能)
public class WCGGGUIMonoCustomPlayerResItemWnd : MonoBehaviour
{
    private bool _m_bNeedCheck = false;

    public EWCGCurrency resType;
    public Text txtNum;
    public string transKey = string.Empty;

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
            _refresh();
            WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResChged;
        }
        else
        {
            WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResChged;
        }

    }

    void _refresh()
    {
        if (null == txtNum)
        {
            return;
        }

        long count = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(resType);
        // With no transKey the raw number is shown, so 1200 becomes "1200". Otherwise the
        // translated text for transKey is produced with the count.
        ALUGUICommon.setLabelTxt(txtNum, string.IsNullOrEmpty(transKey) ? count.ToString() : WCGSingleton<WCGTextTranslate>.instance.getLanguage(transKey, count));
    }

    // 玩家个人资源改变时做的事情
    void _onPlayerResChged(EWCGCurrency _currencyType, long _oldCount, long _newCount)
    {
        // Changes to other currencies are ignored.
        if (resType == _currencyType)
        {
            _refresh();
        }
    }
}
