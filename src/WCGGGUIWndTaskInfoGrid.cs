/*
 * Shows task definitions as a list of rows. Each WCGGGUIWndTaskInfo fills one row from a task ref:
 * icon, translated name, a description with the target count, the reward items, and a quality tag
 * loaded as a separate prefab. WCGGGUIWndTaskInfoGrid fills rows from a list of refs or of ref
 * ids. It reuses rows it already created and hides the leftovers, so a shorter list keeps the
 * extra rows for later reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

///
/// WCGGGUIWndTaskInfo
/// 一级任务任务item
///
public class WCGGGUIWndTaskInfo : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoTaskInfo>
{
    private WCGGuiWndSprite _m_wIconWnd;
    private WCGGGUIWndTaskRewardGrid _m_wRewardGrid;
    private WCGGGUITaskQualityTagSubPrefab _m_wQualityTag;

    // 构造方法
    public WCGGGUIWndTaskInfo(WCGGGUIMonoTaskInfo _wnd) : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    // 窗口对象复位
    protected override void _onReset()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }
        if(_m_wRewardGrid != null)
        {
            _m_wRewardGrid.resetWnd();
        }
    }

    // 窗口对象销毁
    protected override void _onDiscard()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if(_m_wRewardGrid != null)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;

        if(_m_wQualityTag != null)
        {
            _m_wQualityTag.discard();
        }
        _m_wQualityTag = null;

    }

    // 窗口对象初始化完成
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.icon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }

        if(wnd.monoRewardItemGrid != null)
        {
            _m_wRewardGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoRewardItemGrid);
        }
    }

    /// <summary>
    /// A null ref is ignored and the row keeps its previous content. The description is translated
    /// with the target number as its argument.
    /// </summary>
    public void setTaskItem(WCGTaskRefObj _taskRef, bool _isShowReceviedMark)
    {
        if (_taskRef == null)
        {
            return;
        }

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.setTexture(_taskRef.icon);
        }

        ALUGUICommon.setLabelTxt(wnd.txtTaskName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_taskRef.name));
        ALUGUICommon.setLabelTxt(wnd.txtTaskDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_taskRef.desc,_taskRef.target_num.ToString()));
        if(_m_wRewardGrid != null)
        {
            List<ItemShowData> rewards = new List<ItemShowData>();
            // Rewards are looked up by the ref's reward_id into a fresh list on each call.
            ItemShowData.findItemList(_taskRef.reward_id, rewards);
            _m_wRewardGrid.setItemList(_isShowReceviedMark, rewards.ToArray());
        }
        _showTaskQualityTag(_taskRef.quality);
    }

    /// <summary>
    /// Reuses the tag when the quality is unchanged; otherwise discards it and loads the prefab for
    /// the new quality.
    /// </summary>
    private void _showTaskQualityTag(EWCGQuality _quality)
    {
        if (_m_wQualityTag == null)
        {
            _loadTaskQualityTag(_quality);
        }
        else
        {
            if (_m_wQualityTag.quality != _quality)
            {
                _m_wQualityTag.discard();
                _loadTaskQualityTag(_quality);
            }
            else
            {
                _m_wQualityTag.show();
            }
        }
    }

    private void _loadTaskQualityTag(EWCGQuality _quality)
    {
        if (wnd == null)
        {
            return;
        }
        // When there is no asset path for this quality, no tag is loaded.
        WCGCommonAssetPathInfo tPathInfo = wnd.getQualityTagAssetPathInfo(_quality);
        if (tPathInfo == null)
        {
            return;
        }

        _m_wQualityTag = new WCGGGUITaskQualityTagSubPrefab(tPathInfo, wnd.qualityTagParent, _quality);
        // Loading is asynchronous, so the tag is shown from the load callback.
        _m_wQualityTag.load(()=> {
            _m_wQualityTag.show();
        });
    }
}

///
/// WCGGGUITaskQualityTagSubPrefab
///
public class WCGGGUITaskQualityTagSubPrefab : _ATALSubPrefabObj<ALBasicSubPrefabMono>
{
    private string _m_sAssetPath;
    private string _m_sObjName;
    private EWCGQuality _m_eQuality;

    /// <summary>
    /// Asset path and object name are copied from the path info here; the base class loads them
    /// through WCGGameResCore.
    /// </summary>
    public WCGGGUITaskQualityTagSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent,EWCGQuality _quality) : base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;
        _m_eQuality = _quality;
    }

    public EWCGQuality quality
    {
        get { return _m_eQuality; }
    }

    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHide()
    {
    }

    protected override void _onShow()
    {
    }

    protected override void _onInitDone()
    {

    }
}

public class WCGGGUIWndTaskInfoGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTaskInfo, WCGGGUIMonoTaskInfoGrid, WCGGGUIWndTaskInfo>
{

    /// <summary>
    /// Rows in creation order, with the list created in _onWndInitDone. Entry i is the row used for
    /// item i of the last filled list.
    /// </summary>
    private List<WCGGGUIWndTaskInfo> _m_lTaskWndList;                                 // 列表

    // 构造方法
    public WCGGGUIWndTaskInfoGrid(WCGGGUIMonoTaskInfoGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndTaskInfo _createItemWnd(WCGGGUIMonoTaskInfo _itemMono)
    {
        return new WCGGGUIWndTaskInfo(_itemMono);
    }

    // 显示窗口时执行
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    // 窗口对象复位
    protected override void _onReset()
    {
        _m_lTaskWndList.Clear();
    }

    // 窗口对象销毁
    protected override void _onDiscard()
    {
        _m_lTaskWndList.Clear();
    }

    // 窗口对象初始化完成
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_lTaskWndList = new List<WCGGGUIWndTaskInfo>();
    }

    /// <summary>
    /// Row i shows ref i, and missing rows are added through addItemWnd. Rows beyond the list are
    /// hidden, not discarded: with 5 rows and 3 refs, rows 3 and 4 are hidden for reuse.
    /// </summary>
    public void setTaskList(List<WCGTaskRefObj> _taskRefList)
    {
        if (_taskRefList == null)
        {
            return;
        }

        WCGGGUIWndTaskInfo tWnd = null;
        WCGTaskRefObj tRef = null;

        int i;
        int tCount = 0;
        for(i = 0;i < _taskRefList.Count;++i)
        {
            tRef = _taskRefList[i];
            if(i >= _m_lTaskWndList.Count)
            {
                // If no row can be added, the ref is skipped.
                tWnd = addItemWnd();
                if(tWnd == null)
                {
                    continue;
                }
                _m_lTaskWndList.Add(tWnd);
            }
            else
            {
                tWnd = _m_lTaskWndList[i];
            }

            tWnd.showWnd();
            // false passes no received mark to the reward items.
            tWnd.setTaskItem(tRef, false);
            ++tCount;
        }

        for(i = tCount;i < _m_lTaskWndList.Count; ++i)
        {
            _m_lTaskWndList[i].hideWnd();
        }
    }

    /// <summary>
    /// Same filling, with refs looked up by id in the task ref map.
    /// </summary>
    public void setTaskList(List<long> _taskRefIdList)
    {
        if (_taskRefIdList == null)
        {
            return;
        }

        WCGGGUIWndTaskInfo tWnd = null;
        WCGTaskRefObj tRef = null;

        int i;
        int tCount = 0;
        for (i = 0; i < _taskRefIdList.Count; ++i)
        {
            tRef = WCGSingleton<WCGRefCoreMgr>.instance.taskMap.getRef(_taskRefIdList[i]);
            // Ids with no ref are skipped. Rows are indexed by tCount, so a skipped id leaves no
            // row with stale content.
            if(tRef == null)
            {
                continue;
            }

            if (tCount >= _m_lTaskWndList.Count)
            {
                tWnd = addItemWnd();
                if (tWnd == null)
                {
                    continue;
                }
                _m_lTaskWndList.Add(tWnd);
            }
            else
            {
                tWnd = _m_lTaskWndList[tCount];
            }

            tWnd.showWnd();
            tWnd.setTaskItem(tRef, false);
            ++tCount;
        }

        // Hides from tCount, the number of rows actually filled.
        for (i = tCount; i < _m_lTaskWndList.Count; ++i)
        {
            _m_lTaskWndList[i].hideWnd();
        }
    }
}
