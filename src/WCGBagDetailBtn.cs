/*
 * Wraps the sell and use buttons of a bag item's detail view. The constructor binds both clicks
 * once, init shows or hides each button from the item's reference data, and each click invokes the
 * matching Action if one is set.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGBagDetailBtn
{
    #region 构造方法
    public WCGBagDetailBtn(GameObject _SellBtn, GameObject _UseBtn)
    {
        _m_gSellBtn = _SellBtn;
        _m_gUseBtn = _UseBtn;
        ALUGUICommon.combineBtnClick(_SellBtn, _onSellBtnClicked);
        ALUGUICommon.combineBtnClick(_UseBtn, _onUseBtnClicked);
    }

    #endregion

    #region 属性 访问器(public)

    public Action sellItemEvent
    {
        get { return _m_dSellItemEvent; }
        set { _m_dSellItemEvent = value; }
    }
    public Action useItemEvent
    {
         get { return _m_dUseItemEvent; }
         set { _m_dUseItemEvent = value; }
    }

    #endregion

    #region 字段

    private Action _m_dSellItemEvent;
    private Action _m_dUseItemEvent;

    private GameObject _m_gSellBtn;
    private GameObject _m_gUseBtn;



    #endregion

    #region 方法

    /// <summary>
    /// Needs _item.itemRefObj to be non-null; its canSell and canUse flags directly decide whether
    /// each button's GameObject is enabled.
    /// </summary>
    public void init(WCGBagItem _item)
    {
        ALUGUICommon.setGameObjEnable(_m_gSellBtn, _item.itemRefObj.canSell);
        ALUGUICommon.setGameObjEnable(_m_gUseBtn, _item.itemRefObj.canUse);
    }
    private void _onSellBtnClicked(GameObject _btn)
    {
        if (_m_dSellItemEvent != null)
        {
            _m_dSellItemEvent();
        }
    }

    private void _onUseBtnClicked(GameObject _btn)
    {
        if (_m_dUseItemEvent != null)
        {
            _m_dUseItemEvent();
        }
    }

    /// <summary>
    /// Drops both callbacks but leaves the click bindings in place, so later clicks still reach the
    /// handlers and do nothing.
    /// </summary>
    public void discard()
    {
        _m_dSellItemEvent = null;
        _m_dUseItemEvent = null;
    }

    #endregion
}
