/*
 * Shows one resource cost of a card group as an icon plus the required amount, and turns the
 * amount red when the player's own team holds less than that cost. initItem stores the cost, looks
 * up the icon for its resource type in the reference data, and shows the item. While the item is
 * shown, it listens to the self team's resource-change event and re-checks only changes of its own
 * resource type. refreshItem lets a caller push a full resource list instead. Both paths end in
 * _checkResNum, which compares the amounts and recolours the label.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 配置卡牌组界面,卡牌资源显示组件
/// </summary>
public class WCGGGUIWndCommonBattleTechnologyResItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonTechnologyResItem>
{
    /// <summary>
    /// Created only when the prefab has a ResIcon. Reset releases its texture and discard releases
    /// the wrapper itself.
    /// </summary>
    private WCGGuiWndSprite _m_wIconSubWnd;

    /// <summary>
    /// Label colour captured at init and restored whenever the resource covers the cost.
    /// </summary>
    private Color _m_cOrigColor;

    /// <summary>
    /// Set by initItem; until then refreshItem and the event handler both return without doing
    /// anything.
    /// </summary>
    private WCGActorCost _m_aCostCondition;

    public WCGGGUIWndCommonBattleTechnologyResItem(WCGGGUIMonoCommonTechnologyResItem _wnd) : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {
        WCGActorResourceMgr tempResMgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr;
        // Added on every show and removed on every hide, so handlers do not stack as long as shows
        // and hides alternate.
        tempResMgr.onResourceCountChg += _checkResforItems;
    }

    protected override void _onHideWnd()
    {
        // When no battle stage instance exists, the null check skips unsubscribing.
        if (_AWCGGStageBattle.instance != null)
        {
            WCGActorResourceMgr tempResMgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr;
            tempResMgr.onResourceCountChg -= _checkResforItems;
        }
    }

    protected override void _onReset()
    {
        if (_m_wIconSubWnd != null)
        {
            _m_wIconSubWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wIconSubWnd != null)
        {
            _m_wIconSubWnd.discard();
        }
        _m_wIconSubWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.ResIcon)
        {
            _m_wIconSubWnd = new WCGGuiWndSprite(wnd.ResIcon);
        }
        if (null != wnd.ResNumText)
        {
            _m_cOrigColor = wnd.ResNumText.color;
        }
    }

    /// <summary>
    /// 刷新配置卡牌组卡牌资源显示
    /// </summary>
    public void refreshItem(List<float> _resList)
    {
        if (_resList == null || _m_aCostCondition == null)
        {
            return;
        }
        // The list is indexed by the numeric value of the resource type, so it must hold an entry
        // for every type up to this one; for example, type 2 reads _resList[2].
        _checkResNum(_resList[(int)_m_aCostCondition.cost_resource_type]);
    }
    /// <summary>
    /// 初始化资源条件显示
    /// </summary>
    public void initItem(WCGActorCost _costCondition)
    {
        if (_costCondition == null)
        {
            Debug.LogError("ActorCost is null");
            return;
        }
        // Stored before the icon lookup, so refreshItem can still compare amounts even if the
        // lookup below fails.
        _m_aCostCondition = _costCondition;

        //收集 设置资源显示
        WCGBattleResObj tItemObj = WCGSingleton<WCGRefCoreMgr>.instance.battleResMap.getRef((int)_costCondition.cost_resource_type);
        if (tItemObj == null)
        {
            Debug.LogError("找不到静态数据WCGBattleResObj, EWCGResouceType:  " + _costCondition.cost_resource_type);
            return;
        }
        _m_wIconSubWnd.setTexture(tItemObj.icon);

        if (wnd == null)
        {
            return;
        }

        // produce_cost is kept times 100; a stored 350 shows as 3, because the int cast truncates
        // 3.5.
        ALUGUICommon.setLabelTxt(wnd.ResNumText, (int)(_costCondition.produce_cost / 100f));
        // Any early return above leaves the item unshown.
        showWnd();
    }

    /// <summary>
    /// 刷新文本颜色
    /// </summary>
    public void refreshTextColor(bool _enough)
    {
        if (wnd == null)
        {
            return;
        }

        // A true flag turns the text red; the flag is true when the cost exceeds the available
        // amount.
        ALUGUICommon.setUIObjColor(wnd.ResNumText, _enough ? Color.red : _m_cOrigColor);
    }
    /// <summary>
    /// 按属性来判断卡牌组资源是否足够，进而显示红字
    /// </summary>
    void _checkResforItems(EWCGResouceType _resourceType, EWCGResourceTipType _resourceTipType, Int64 _curValue, Int64 _changeValue)
    {
        // Hidden items ignore events, but refreshItem still recolours them when a caller invokes
        // it directly.
        if (!isShow)
        {
            return;
        }
        if (_m_aCostCondition == null)
        {
            return;
        }
        // Changes to other resource types are filtered out here, so each item reacts only to its
        // own cost type.
        if (_m_aCostCondition.cost_resource_type != _resourceType)
        {
            return;
        }
        // The event's current value, an Int64, is converted to float for the comparison.
        _checkResNum(_curValue);
    }
    /// <summary>
    /// 判断资源与需求，决定是否红字
    /// </summary>
    void _checkResNum(System.Single _num)
    {
        if (_m_aCostCondition == null)
        {
            return;
        }

        // The raw cost is compared with the amount, both stored times 100; cost 300 against 300
        // counts as enough.
        refreshTextColor(_m_aCostCondition.produce_cost > _num);
    }

}
