/*
 * Drives one grid cell that shows an upgradable card: its icon, current and next level, and owned
 * versus required chip count. setCanUpCardItem fills the cell, or resets it when given null. It
 * also keeps the card so the owner can read it back through cardInfo. The select button calls
 * clickDelegate with this item, which is how the grid learns which card was chosen.
 */
using UnityEngine;
using Common;
using System;

/// <summary>
/// 界面显示的卡牌信息
/// </summary>
public class WCGGGUIWndCanUpCardItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCanUpCardItem>
{
    public WCGGGUIWndCanUpCardItem(WCGGGUIMonoCanUpCardItem _wnd) : base(_wnd) { }

    //----

    public Action<WCGGGUIWndCanUpCardItem> clickDelegate
    {
        get { return _m_dClickDelegate; }
        set { _m_dClickDelegate = value; }
    }

    public WCGCardInfo cardInfo
    {
        get { return _m_dCardInfo; }
    }
    

    //-------

    protected override void _onShowWnd()
    {
        if (_m_wCardIconWnd != null)
        {
            _m_wCardIconWnd.showWnd();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onReset()
    {
        if (_m_wCardIconWnd != null)
        {
            _m_wCardIconWnd.resetWnd();
        }
        // Clearing the card here makes cardInfo return null for a blank slot, which the grid's
        // click handler checks for.
        _m_dCardInfo = null;
    }
    protected override void _onDiscard()
    {
        if (_m_wCardIconWnd != null)
            _m_wCardIconWnd.discard();
        _m_wCardIconWnd = null;
        _m_dCardInfo = null;
        _m_dClickDelegate = null;
    }
    
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (wnd.monoItem != null)
        {
            _m_wCardIconWnd = new WCGGGUIWndCommonItem(wnd.monoItem);
        }

        // The click goes through _onClickSelectButton, which reads the delegate at click time, so
        // a delegate assigned after init still fires.
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    public void setCanUpCardItem(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null)
        {
            resetWnd();
            return;
        }
        _m_dCardInfo = _cardInfo;
        #region 卡片头像
        if (_m_wCardIconWnd != null)
        {
            // The icon is built from an item of type CARD with this card's id and a count of 1.
            _m_wCardIconWnd.setItem(new ItemData(EWCGItemType.CARD, (int)_cardInfo.cardId, 1L), null, false);
        }
        #endregion
        #region 卡片等级
        /// 卡片等级
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _cardInfo.cardLevelUIShow));
        // The next level is the shown level plus one; for example, level 4 shows 5 as next.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtNextLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _cardInfo.cardLevelUIShow + 1));
        #endregion
        #region 碎片数量
        if (_m_dCardInfo != null && _m_dCardInfo.cardUpRef != null)
        {
            // Shown as owned/required, so 3 chips against a requirement of 10 reads "3/10"; the
            // label is left untouched when the card has no cardUpRef.
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtChipNum, string.Format("{0}/{1}", _m_dCardInfo.chipNum, _m_dCardInfo.cardUpRef.chip_num));
        }        
        #endregion
    }

    //---- 
    // 回调

    private void _onClickSelectButton(GameObject _go)
    {
        if (_m_dClickDelegate != null)
        {
            _m_dClickDelegate(this);
        }
    }

    //----

    private WCGCardInfo _m_dCardInfo;
    private WCGGGUIWndCommonItem _m_wCardIconWnd;
    private Action<WCGGGUIWndCanUpCardItem> _m_dClickDelegate;
}
