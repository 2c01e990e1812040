/*
 * Drives one speed-up item slot of the summon stone detail panel. Initialisation resolves the item
 * definition through its uniform reference, writes the speed-up duration and binds the use button.
 * RefreshCount then reads the bag count and caches the bag entry that the click handler depends
 * on. Using the item defers to the detail window's singleton, which decides whether a confirmation
 * is needed and sends the request.
 */
using GarvaFen;
using Common;
using UnityEngine;

public class WCGGGUIWndSummonSpeedItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSummonSpeedItem>
{
    #region 私有成员
    private WCGGGUIWndCommonItem _m_wItem;
    /// <summary>
    /// Item definition found at init; when it is null, RefreshCount only shows the no-item mask.
    /// </summary>
    private WCGItemRefObj _m_itemRef;
    private WCGBagItem _m_itemData;
    #endregion
   
    #region 构造&析构
    public WCGGGUIWndSummonSpeedItem(WCGGGUIMonoSummonSpeedItem _wnd) : base(_wnd) { }
    protected override void _onDiscard()
    {
        if(_m_wItem!=null)
        {
            _m_wItem.discard();
        }
        _m_wItem = null;
    }
    #endregion
    
    #region 基类接口-公开
    protected override void _onReset()
    {
        if(_m_wItem!=null)
        {
            _m_wItem.resetWnd();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone()
    {
        if(null==wnd)
        {
            return;
        }
        if(wnd.monoItem!=null)
        {
            _m_wItem = new WCGGGUIWndCommonItem(wnd.monoItem);
        }

        // Two-step lookup: the mono's uniform id gives a uniform entry whose sub_id is the item
        // id.
        WCGSOUniformRefObj uniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(wnd.itemUniformId);
        if(uniformRef!=null)
        {
            _m_itemRef = WCGSingleton<WCGRefCoreMgr>.instance.itemMap.getRef(uniformRef.sub_id);
            if(_m_itemRef!=null)
            {
                long secondNum = _m_itemRef.summon_speedupsec;
                // Zero or negative speed-up seconds clear the label instead of showing a duration.
                if(secondNum>0)
                {
                    string speedTime = LANRARIATimeUtil.SecondsToTime_Two(secondNum);
                    ALUGUICommon.setLabelTxt(wnd.txtSpeedTime, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_speed"), speedTime));
                }
                else
                {
                    ALUGUICommon.setLabelTxt(wnd.txtSpeedTime, string.Empty);
                }
            }
        }

        ALUGUICommon.combineBtnClick(wnd.btnUse, _onClickUse);
    }
    #endregion

    #region 公开接口
    public void RefreshCount()
    {
        if(null==wnd || _m_itemRef==null)
        {
            ALUGUICommon.setGameObjEnable(wnd.goNoItemMask, true);
            return;
        }
        long curNum = 0;
        // With no bag entry the count stays 0, so the widget shows the item with count 0 and the
        // mask is enabled.
        _m_itemData = WCGSingleton<WCGBagMgr>.instance.GetItem(_m_itemRef.id);
        ItemData itemData = null;
        if(_m_itemData!=null)
        {
            curNum = _m_itemData.count;
        }
        if(_m_wItem!=null)
        { 
            itemData = new ItemData(wnd.itemUniformId, curNum);
            _m_wItem.setItem(itemData, null, true);
        }
        ALUGUICommon.setGameObjEnable(wnd.goNoItemMask, curNum == 0);
    }
    #endregion

    #region 私有接口
    private void _onClickUse(GameObject _go)
    {
        if(_m_itemData==null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*speed_item_not_enough"));
            return;
        }

        // Checked before the time comparison: a stone that is already ready to open refuses the
        // speed-up with a tip.
        if(WCGGGUIWndSummonStoneDetail.instance.IsCanOpen())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_can_open"));
            return;
        }

        // If the item's seconds cover the stone's remaining time plus the tip margin, the player
        // must confirm first. Example: 3000 s left, a 600 s margin and a 3600 s item give 3600 <=
        // 3600, so the dialog appears.
        if(WCGGGUIWndSummonStoneDetail.instance.IsSpeedSecEnough(_m_itemData.itemRefObj.summon_speedupsec))
        {
            string txt = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_speed_confirm_enough"),
                string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*summon_speed"), LANRARIATimeUtil.SecondsToTime_Two(_m_itemRef.summon_speedupsec)),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_itemData.itemRefObj.name));
            WCGPMesMgr.instance.showTwoBtnMes(txt,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"),null,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
                () =>
                {
                    WCGGGUIWndSummonStoneDetail.instance.ReqSpeedSummon(_m_itemData.itemId);
                });
        }
        else
        {
            WCGGGUIWndSummonStoneDetail.instance.ReqSpeedSummon(_m_itemData.itemId);
        }
    }
    #endregion
}
