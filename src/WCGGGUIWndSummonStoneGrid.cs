/*
 * Builds one stone item window per summon stone slot held by SummonStoneMgr and keeps them in step
 * with the manager's events. Initialisation loads the slots and subscribes to the state-change and
 * loaded events. A loaded event resets the window, which reloads every slot and shows the grid
 * again. A state change refreshes only the window at the reported position.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndSummonStoneGrid : _ATALUGUISubWndBasicContainer<WCGGGUIMonoSummonStoneItem, WCGGGUIMonoSummonStoneGrid, WCGGGUIWndSummonStoneItem>
{
    #region 私有成员
    private List<WCGGGUIWndSummonStoneItem> _m_items;
    #endregion
    #region 构造&析构
    public WCGGGUIWndSummonStoneGrid(WCGGGUIMonoSummonStoneGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndSummonStoneItem _createItemWnd(WCGGGUIMonoSummonStoneItem _itemMono)
    {
        return new WCGGGUIWndSummonStoneItem(_itemMono);
    }
    protected override Texture _defaultReplaceTexture
    {
        get { return null; }
    }
    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return null; }
    }
    protected override void _onDiscard()
    {
        if(_m_items!=null)
        {
            _m_items.Clear();
            _m_items = null;
        }
        // Detaches the handlers attached in _onWndInitDone.
        WCGSingleton<SummonStoneMgr>.instance.AcStoneStateChg -= _chgState;
        WCGSingleton<SummonStoneMgr>.instance.AcStoneLoaded -= _stoneLoaded;
    }
    #endregion

    #region 基类接口-公开
    protected override void _onReset()
    {
        _loadSummon();
        showWnd();
    }
    protected override void _onHideWnd() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone()
    {
        _loadSummon();
        WCGSingleton<SummonStoneMgr>.instance.AcStoneStateChg += _chgState;
        WCGSingleton<SummonStoneMgr>.instance.AcStoneLoaded += _stoneLoaded;
    }
    #endregion

    /// <summary>
    /// Re-reads the state of every item window without rebuilding the list.
    /// </summary>
    public void RefreshContent()
    {
        if(null==_m_items)
        {
            return;
        }
        for(int i=0;i<_m_items.Count;++i)
        {
            if(_m_items[i]!=null)
            {
                _m_items[i].RefreshState();
            }
        }
    }
    private void _loadSummon()
    {
        // The list is reused across reloads and emptied before new item windows are added.
        if(_m_items==null)
        {
            _m_items = new List<WCGGGUIWndSummonStoneItem>();
        }
        else
        {
            _m_items.Clear();
        }
        List<SummonStoneStateInfo> _stoneList = WCGSingleton<SummonStoneMgr>.instance.SummonStoneStateInfos;
        if(null==_stoneList)
        {
            return;
        }
        WCGGGUIWndSummonStoneItem _item = null;
        for (int i = 0; i < _stoneList.Count; ++i)
        {
            // Null slot entries get no window.
            if(_stoneList[i]==null)
            {
                continue;
            }
            _item = addItemWnd();
            _item.showWnd();
            _item.SetData(_stoneList[i]);
            _m_items.Add(_item);
        }
    }

    private void _chgState(int _pos)
    {
        // The reported position is used directly as the list index, so it relies on the windows
        // being in the same order as the manager's slots; out-of-range positions are ignored.
        if(null==_m_items || _pos>=_m_items.Count || _m_items[_pos]==null)
        {
            return;
        }
        _m_items[_pos].RefreshState();
    }
    private void _stoneLoaded()
    {
        // resetWnd runs _onReset, which reloads all slots and shows the grid.
        resetWnd();
    }
}
