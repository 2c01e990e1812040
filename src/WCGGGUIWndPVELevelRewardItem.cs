/*
 * Shows one reward entry: name, count, texture icon, sprite icon, quality frame and a chip marker.
 * The three image helpers exist only for parts present on the mono and are created at init, when
 * the item is also hidden. init fills everything from a WCGRewardDetailInfo and shows the item.
 * Reset drops the info, releases the textures and hides the item again, which the grid relies on
 * to treat it as free.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndPVELevelRewardItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPVELevelRewardItem>
{
    private WCGGuiWndTexture _m_wTexIconWnd;
    private WCGGuiWndSprite _m_wIconWnd;
    private WCGGuiWndSprite _m_wQualityWnd;

    /// <summary>
    /// Null means the item is free for reuse; set only by an init that passes its checks.
    /// </summary>
    private WCGRewardDetailInfo _m_aRewardDetailInfo;

    public WCGGGUIWndPVELevelRewardItem(WCGGGUIMonoPVELevelRewardItem _wnd) : base(_wnd)
    {

    }

    public WCGRewardDetailInfo RewardDetailInfo
    {
        get
        {
            return _m_aRewardDetailInfo;
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discard();
        }
        _m_wTexIconWnd = null;

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discard();
        }
        _m_wQualityWnd = null;
    }



    protected override void _onHideWnd()
    {

    }



    protected override void _onReset()
    {
        // Clearing this is what makes the grid's reInit treat the item as free.
        _m_aRewardDetailInfo = null;

        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discardTexture();
        }
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }
        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.discardTexture();
        }

        // Stays hidden until the next accepted init shows it.
        hideWnd();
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
        
        if (null != wnd.texIcon)
        {
            _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }

        if (null != wnd.icon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.icon);
        }

        if (null != wnd.quality)
        {
            _m_wQualityWnd = new WCGGuiWndSprite(wnd.quality);
        }

        hideWnd();
    }

    /// <summary>
    /// 初始化显示对象
    /// </summary>
    /// <param name="_rewardItemUnifromInfo"></param>
    public void init(WCGRewardDetailInfo _rewardItemUnifromInfo)
    {
        if (_rewardItemUnifromInfo == null || _rewardItemUnifromInfo.RewardUnifrom == null)
        {
            // Rejected entries leave the item as it was, hidden if it was just reset.
            return;
        }

        _m_aRewardDetailInfo = _rewardItemUnifromInfo;

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, _rewardItemUnifromInfo.RewardUnifrom.getName());
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtNum, _rewardItemUnifromInfo.Num);

        //UGUI不能显示带alpha通道的贴图 为实现需求要求 美术将其底图通道取消 
        if(_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.setTexture(_rewardItemUnifromInfo.RewardUnifrom.texIcon);
        }

        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.setTexture(_rewardItemUnifromInfo.RewardUnifrom.icon);
        }

        if (_m_wQualityWnd != null)
        {
            _m_wQualityWnd.setTexture(_rewardItemUnifromInfo.RewardUnifrom.getQualityIcon());
        }

        

        //只有是根蝶碎片才显示“碎片” 替换策划记录
        if (_rewardItemUnifromInfo.RewardUnifrom != null)
        { 
            // The chip marker shows only for CARD_CHIP and RUNE_CHIP rewards and is turned off for
            // every other type, so a reused item loses a stale marker.
            if (_rewardItemUnifromInfo.RewardUnifrom.type == EWCGItemType.CARD_CHIP || _rewardItemUnifromInfo.RewardUnifrom.type == EWCGItemType.RUNE_CHIP)
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goCardChip, true);
            }
            else
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goCardChip, false);
            }
        }
        else
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goCardChip, false);
        }

        // Shown last, after every part has been filled.
        showWnd();
    }
    

}
