/*
 * Displays one item, given by uniformId and count, in an item window while the object is active,
 * and discards the window when inactive. Activation is checked a frame after enable or disable,
 * and at once on destroy.
 */
using UnityEngine;
using GarvaFen;

// 自定义UI 道具展示
public class WCGGGUIMonoCustomUniformItemWnd : MonoBehaviour
{
    private bool _m_bNeedCheck = false;

    public long uniformId;
    public long count;

    public WCGGGUIMonoNewCommonItem itemMono;

    private WCGGGUIWndPrefabUniformItemWnd _m_wItemWnd;

    public string transKey = string.Empty; // 这个key负责处理数量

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
            // A negative count is replaced by WCGCommon.getItemCount for uniformId and stored
            // back. For example, -1 becomes 5 on first activation, and later activations reuse 5
            // without another lookup.
            if (count < 0)
            {
                count = WCGCommon.getItemCount(uniformId);
            }
            if (_m_wItemWnd == null && null != itemMono)
            {
                _m_wItemWnd = new WCGGGUIWndPrefabUniformItemWnd(itemMono);
                _m_wItemWnd.showWnd(new ItemData(uniformId, count), transKey); // count 在inspector中设置 或者这里才赋值
            }
        }
        else
        {
            if (_m_wItemWnd != null)
            {
                _m_wItemWnd.discard();
            }
            _m_wItemWnd = null;
        }
    }
}
