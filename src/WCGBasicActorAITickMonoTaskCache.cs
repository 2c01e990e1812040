/*
 * Pools reusable lists of sub control states and of AI target info. Callers borrow a list from a
 * singleton cache instead of allocating a new one. Each pool builds fresh empty lists and empties
 * any list passed to its discard or reset hook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GarvaFen;

/// <summary>
/// 子空参控制符 表 缓冲器
/// </summary>
public class WCGSubControlListCache : _AALUnsafeCacheController<List<SubControlState>, List<SubControlState>>
{
    /// <summary>
    /// Both hooks clear the list, so a list taken from or returned to this pool holds no entries
    /// left by an earlier user. The template list is never filled and is not used to build items.
    /// </summary>
    public WCGSubControlListCache()
        : base(20, 40)
    {
        init(new List<SubControlState>());
    }

    protected override List<SubControlState> _createItem(List<SubControlState> _template)
    {
        return new List<SubControlState>();
    }

    protected override String _warningTxt
    {
        get { return "WCGSubControlListCache"; }
    }

    protected override void _discardItem(List<SubControlState> _item)
    {
        _item.Clear();
    }

    protected override void _onInit(List<SubControlState> _template)
    {
    }

    protected override void _resetItem(List<SubControlState> _item)
    {
        _item.Clear();
    }
}

/// <summary>
/// 目标信息 表 缓冲器
/// </summary>
public class WCGTarInfoCache : _AALUnsafeCacheController<List<_AWCGAIBasicTarInfo>, List<_AWCGAIBasicTarInfo>>
{
    /// <summary>
    /// Same clearing behaviour as the sub control pool, but with base arguments 1 and 20 instead of
    /// 20 and 40.
    /// </summary>
    public WCGTarInfoCache()
        : base(1, 20)
    {
        init(new List<_AWCGAIBasicTarInfo>());
    }

    protected override List<_AWCGAIBasicTarInfo> _createItem(List<_AWCGAIBasicTarInfo> _template)
    {
        return new List<_AWCGAIBasicTarInfo>();
    }

    protected override String _warningTxt
    {
        get { return "WCGTarInfoCache"; }
    }

    protected override void _discardItem(List<_AWCGAIBasicTarInfo> _item)
    {
        _item.Clear();
    }

    protected override void _onInit(List<_AWCGAIBasicTarInfo> _template)
    {
    }

    protected override void _resetItem(List<_AWCGAIBasicTarInfo> _item)
    {
        _item.Clear();
    }
}
