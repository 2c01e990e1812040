/*
 * Manages a fixed row of three score markers and the steps for filling them. SetHoldNum marks the
 * first markers as held and the rest as empty. GetNextNeedHoldItemPos reserves the first free
 * marker and returns its index, GetTargetScoreRT gives that marker's target transform, and
 * BeginAddScore marks it held and runs the caller's callback. Each marker keeps two flags, held
 * and waiting, and counts as free only when both are false.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSummonStoneTowerScoreGrid : _ATALUGUISubWndBasicContainer<WCGGGUIMonoSummonStoneTowerScoreItem, WCGGGUIMonoSummonStoneTowerScoreGrid, WCGGGUIWndSummonStoneTowerScoreItem>
{
    private List<WCGGGUIWndSummonStoneTowerScoreItem> _m_wItems;

    public WCGGGUIWndSummonStoneTowerScoreGrid(WCGGGUIMonoSummonStoneTowerScoreGrid _containerMono)
        : base(_containerMono) { }

    protected override WCGGGUIWndSummonStoneTowerScoreItem _createItemWnd(WCGGGUIMonoSummonStoneTowerScoreItem _itemMono)
    {
        return new WCGGGUIWndSummonStoneTowerScoreItem(_itemMono);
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
        if (_m_wItems != null)
        {
            _m_wItems.Clear();
        }
        _m_wItems = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_wItems = new List<WCGGGUIWndSummonStoneTowerScoreItem>();
        // Three markers are created up front, shown and set empty; later calls index into this
        // fixed list.
        int _count = 3;

        WCGGGUIWndSummonStoneTowerScoreItem _item = null;
        for (int i = 0; i < _count; i++)
        {
            _item = addItemWnd();
            _item.showWnd();
            _item.SetData(false);

            _m_wItems.Add(_item);
        }
    }

    public void SetHoldNum(int _num)
    {
        // With three markers, SetHoldNum(2) holds markers 0 and 1 and clears 2, while
        // SetHoldNum(5) stops at the list end and holds all three.
        int _onHoldNum = 0;

        for (int i = 0; i < _num; i++)
        {
            if (i >= _m_wItems.Count)
            {
                break;
            }
            if (_m_wItems[i] == null)
            {
                continue;
            }

            _m_wItems[i].SetData(true);
            _onHoldNum++;
        }

        for (int i = _onHoldNum; i < _m_wItems.Count; i++)
        {
            if (_m_wItems[i] == null)
            {
                continue;
            }

            _m_wItems[i].SetData(false);
        }
    }

    /// <summary>
    /// Returns -1 when the list is missing or no marker is free. Marking the found marker as
    /// waiting makes repeated calls hand out distinct slots: with held, free, free, the first call
    /// returns 1 and the next returns 2.
    /// </summary>
    public int GetNextNeedHoldItemPos()
    {
        if (_m_wItems == null)
        {
            return -1;
        }

        for (int i = 0; i < _m_wItems.Count; i++)
        {
            if (_m_wItems[i] == null)
            {
                continue;
            }
            if (_m_wItems[i].CanAdd())
            {
                _m_wItems[i].SetWaitToAdd();
                return i;
            }
        }
        return -1;
    }

    public RectTransform GetTargetScoreRT(int _pos)
    {
        // An index past the end or an empty slot gives null.
        if (_m_wItems == null || _m_wItems.Count <= _pos || _m_wItems[_pos] == null)
        {
            return null;
        }
        return _m_wItems[_pos].GetRecttrans();
    }

    public void BeginAddScore(int _pos, System.Action _addScoreDone)
    {
        if (_m_wItems == null || _m_wItems.Count <= _pos || _m_wItems[_pos] == null)
        {
            return;
        }
        _m_wItems[_pos].BeginAddScore(_addScoreDone);
    }
}

public class WCGGGUIWndSummonStoneTowerScoreItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSummonStoneTowerScoreItem>
{
    private bool _m_isHold;
    private bool _m_isWaitHold;

    public WCGGGUIWndSummonStoneTowerScoreItem(WCGGGUIMonoSummonStoneTowerScoreItem _wnd)
        : base(_wnd) { }

    protected override void _onDiscard()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        _m_isHold = false;
        _m_isWaitHold = false;
    }

    /// <summary>
    /// Every SetData clears the waiting flag, so SetHoldNum also drops any reservation.
    /// </summary>
    public void SetData(bool _hold)
    {
        if (wnd == null)
        {
            return;
        }
        _m_isHold = _hold;
        _m_isWaitHold = false;
        ALUGUICommon.setGameObjEnable(wnd.goHoldShow, _hold);
    }

    /// <summary>
    /// The callback runs synchronously, right after the marker is shown as held.
    /// </summary>
    public void BeginAddScore(System.Action _showDone = null)
    {
        if (wnd == null)
        {
            return;
        }
        SetData(true);

        if (_showDone != null)
        {
            _showDone();
        }
    }

    public bool CanAdd()
    {
        return !_m_isHold && !_m_isWaitHold;
    }

    public void SetWaitToAdd()
    {
        _m_isWaitHold = true;
        _m_isHold = false;
    }

    public RectTransform GetRecttrans()
    {
        if (wnd == null)
        {
            return null;
        }
        return wnd.transForParticleEndPos;
    }

}
