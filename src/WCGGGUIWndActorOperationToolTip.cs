/*
 * Shows a tooltip for an actor operation: its icon, translated name, type and description, plus
 * one slot per resource cost, colored by whether the self team can afford it. Cost slot wrappers
 * are built once from the window's cost list when the window finishes init, and init also caches
 * the self team from the current battle. While shown, the window listens to that team's resource
 * changes. On each change it re-runs the cost refresh for the last operation passed to
 * setOpertionDetail, so affordability colors follow the team's resources.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class WCGGGUIWndActorOperationToolTip : _AWCGGGUIBasicWnd<WCGGGUIMonoActorOperationToolTip>
{
    private         WCGGuiWndSprite                                 _m_wIconWnd         = null;
    private         WCGBattleTeam                                   _m_btTeam           = null;
    private         WCGActorOperation                               _m_aoOperation      = null;

    /// <summary>
    /// Created eagerly; the instance getter builds a new one only if this field has become null.
    /// </summary>
    private static  WCGGGUIWndActorOperationToolTip                 _g_instance         = new WCGGGUIWndActorOperationToolTip();

    private         List<WCGGGUIWndCommonBattleResItem>             _m_lResCostUIItemList   = new List<WCGGGUIWndCommonBattleResItem>();

    /// <summary>
    /// Tooltips sit on the ADDITION layer; the protected constructor leaves creation to this class
    /// and the instance property.
    /// </summary>
    protected WCGGGUIWndActorOperationToolTip()
        :base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndActorOperationToolTip   instance
    {
        get { 
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndActorOperationToolTip();
            }
            return _g_instance;
        }
    }

    protected override string   _monoAssetPath
    {
        get
        { 
            return WCGGGUIMonoActorOperationToolTip.assetPath; 
        }
    }

    protected override string   _monoObjName
    {
        get
        { 
            return WCGGGUIMonoActorOperationToolTip.objName; 
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        if (null != _m_btTeam)
        {
            WCGActorResourceMgr rmgr = _m_btTeam.ResourceMgr;
            // Combine appends the handler. The Remove in _onHideWnd finds it because delegates to
            // the same method on the same object compare equal, so each show should be paired with
            // a hide to avoid a doubled subscription.
            rmgr.onResourceCountChg = (System.Action<EWCGResouceType, EWCGResourceTipType, long, long>)System.Delegate.Combine(rmgr.onResourceCountChg, new System.Action<EWCGResouceType, EWCGResourceTipType, long, long>(_onResourceCountChange));
        }
    }

    protected override void _onHideWnd()
    {
        if (null != _m_btTeam)
        {
            WCGActorResourceMgr rmgr = _m_btTeam.ResourceMgr;
            rmgr.onResourceCountChg = (System.Action<EWCGResouceType, EWCGResourceTipType, long, long>)System.Delegate.Remove(rmgr.onResourceCountChg, new System.Action<EWCGResouceType, EWCGResourceTipType, long, long>(_onResourceCountChange));
        }
    }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
    }

    /// <summary>
    /// Besides releasing the texture as _onReset does, this drops the sprite wrapper and the cost
    /// slot wrappers, so the next init builds them anew.
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        _m_wIconWnd = null;

        _m_lResCostUIItemList.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.imgIcon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgIcon);
        }
        if (null != wnd.costResList)
        {
            WCGGGUIMonoCommonBattleResItem mono = null;
            WCGGGUIWndCommonBattleResItem monoWnd = null;

            // Null entries in the window's cost list are skipped, so slot indices in
            // _m_lResCostUIItemList can differ from positions in costResList.
            for (int i = 0; i < wnd.costResList.Count; i++)
            {
                mono = wnd.costResList[i];
                if (null == mono)
                {
                    continue;
                }
                monoWnd = new WCGGGUIWndCommonBattleResItem(mono);
                _m_lResCostUIItemList.Add(monoWnd);
            }
        }
        // The team is read once here; show, hide and the affordability check all use this cached
        // reference.
        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
    }

    /// <summary>
    /// Shows each non-null cost in the next free slot and hides every slot left over; costs beyond
    /// the slot count are not shown. With three slots and costs [A, null, B], slots 0 and 1 show A
    /// and B and slot 2 is hidden.
    /// </summary>
    private void _refreshResCost(List<WCGActorCost> _actorCostList)
    {
        WCGActorCost aCost = null;
        int idx = 0;
        WCGGGUIWndCommonBattleResItem wCostWnd = null;
        for (int i = 0; i < _actorCostList.Count; ++i)
        {
            // Slots are filled in order, so a null cost takes no slot and idx is the next slot
            // index.
            if (idx >= _m_lResCostUIItemList.Count)
            {
                break;
            }
            aCost = _actorCostList[i];
            if (null == aCost)
            {
                continue;
            }
            wCostWnd = _m_lResCostUIItemList[idx];
            wCostWnd.showWnd();
            // The label shows produce_cost divided by 100, while the affordability check below is
            // given the undivided value.
            wCostWnd.setBattleResItem(aCost.cost_resource_type, aCost.produce_cost / 100, string.Empty);
            wCostWnd.refreshTextColor(_m_btTeam.ResourceMgr.OperationEnough(aCost.cost_resource_type, aCost.produce_cost));
            ++idx;
        }

        // idx counts the slots used, so this hides only the slots the loop did not fill.
        for (int i = idx; i < _m_lResCostUIItemList.Count; ++i)
        {
            wCostWnd = _m_lResCostUIItemList[i];
            if (null == wCostWnd)
            {
                continue;
            }
            wCostWnd.hideWnd();
        }
    }

    public void setOpertionDetail(WCGActorOperation _data)
    {
        // Stored before the null check, so a null operation also stops later resource changes from
        // refreshing the costs.
        _m_aoOperation = _data;
        if (null == _data)
        {
            return;
        }
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.setTexture(_data.icon);
        }
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_data.operation_introduce));
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtType, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_data.operation_type_desc));
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_data.operation_desc, _data.desc_args.ToArray()));

        _refreshResCost(_data.cost_condition_list);
    }

    /// <summary>
    /// All four arguments are ignored; any resource change re-checks every cost of the current
    /// operation.
    /// </summary>
    private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValu)
    {
        if (null != _m_aoOperation)
        {
            _refreshResCost(_m_aoOperation.cost_condition_list);
        }
    }
}
