/*
 * A per-team summary row after a battle, filled in one call to setRefInfo. It walks three lists on
 * the mono window, for resources, totals over all actors and player stats, and sets each entry's
 * label from the team's DataAnalysisMgr and its slider from percent values on the WCGTeamResult.
 * The player's head, name and own-player marker are also set. Child wrappers are created at init
 * when their objects exist, have their textures released on reset and are discarded on destroy.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
//牌局系统数据条目176_2
public class WCGGGUIWndCommonBattleAnalysisitem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonBattleAnalysisItem> 
{
    #region Var
    //英雄图片
    private WCGGuiWndSprite _m_wHeroSpriteWnd;

    /// <summary>
    /// Created only when wnd.playerIcon exists; setRefInfo sets its head picture and background.
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    #endregion
    //构造函数
    public WCGGGUIWndCommonBattleAnalysisitem(WCGGGUIMonoCommonBattleAnalysisItem _wnd) : base(_wnd)
    {
    }
    //显示子窗口
    protected override void _onShowWnd()
    {

    }
	//隐藏子窗口
	protected override void _onHideWnd()
	{

	}
    //---------------------------------------------------------
    //重置
    protected override void _onReset()
    {
        // Releases textures and resets the icon but keeps the wrappers for reuse.
        if (_m_wHeroSpriteWnd != null)
        {
            //默认和卡牌一致
            _m_wHeroSpriteWnd.discardTexture();
        }
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
    }
    //---------------------------------------------------------
    //销毁
    protected override void _onDiscard()
    {
        //内部子窗口
        if (_m_wHeroSpriteWnd != null)
        {
            _m_wHeroSpriteWnd.discard();
        }
        _m_wHeroSpriteWnd = null;
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
    }
    //---------------------------------------------------------
    //当初始化完毕
    protected override void _onWndInitDone()
    {
        // Each child wrapper is created only when its scene object is assigned, so either can stay
        // null.
        if (null == wnd)
        {
            return;
        }
        //child window
        if (wnd.analysisItemImage != null)
        {
            _m_wHeroSpriteWnd = new WCGGuiWndSprite(wnd.analysisItemImage);
        }
        if (wnd.playerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }
    }

    /// <summary>
    /// Returns without changes if wnd, the result, the team or its analysis manager is missing.
    /// </summary>
    public void setRefInfo(WCGTeamResult _teamResult)
    {
        if (wnd == null ||_teamResult==null||_teamResult.Team==null ||_teamResult.Team.DataAnalysisMgr ==null )
        {
            return;
        }
		WCGBattleTeam tempTeam = _teamResult.Team;
		ALUGUICommon.setLabelTxt (wnd.analysisItemName, tempTeam.Player.playerName);
        //资源统计
        List<ResourceAnalysisItemData> tempList = wnd.resourceDataList;
        if (tempList != null)
        {
            ResourceAnalysisItemData tempResourceDataItem = null;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempResourceDataItem = tempList[i];
                if (tempResourceDataItem == null)
                {
                    continue;
                }
                // Score is shown as its raw total; every other resource total is divided by 100,
                // e.g. 3000 displays as 30.
                if (tempResourceDataItem.type == EWCGResouceType.SCORE)
                {
                    ALUGUICommon.setLabelTxt(tempResourceDataItem.itemInfoText, tempTeam.DataAnalysisMgr.getResDataSumWithDataType(tempResourceDataItem.type, EWCGResourceDataAnalysisType.TOTALNUM));
                }
                else
                {
                    ALUGUICommon.setLabelTxt(tempResourceDataItem.itemInfoText, tempTeam.DataAnalysisMgr.getResDataSumWithDataType(tempResourceDataItem.type, EWCGResourceDataAnalysisType.TOTALNUM) / 100);
                }
                // Slider visibility is set first, then its scale from the team result's percent
                // for the resource.
                ALUGUICommon.setGameObjEnable(tempResourceDataItem.sld, tempResourceDataItem.showSlid);
                ALUGUICommon.setSliderScale(tempResourceDataItem.sld, _teamResult.getResDataByPercent(tempResourceDataItem.type));
            }
        }
        //英雄总数据统计
        List<ActorDataItem> tempActorSumList = wnd.actorSumDataList;
        if (tempActorSumList != null)
        {
            ActorDataItem tempActorItem = null;
            for (int i = 0; i < tempActorSumList.Count; i++)
            {
                tempActorItem = tempActorSumList[i];
                if (tempActorItem == null)
                {
                    continue;
                }
                // Level and skill-1 use totals are shown raw; every other actor total is divided
                // by 100.
                if (tempActorItem.type == EWCGActorDataAnalysisType.LEVEL || tempActorItem.type == EWCGActorDataAnalysisType.SKILL_1_USE_TIMES)
                {
                    ALUGUICommon.setLabelTxt(tempActorItem.itemInfoText, tempTeam.DataAnalysisMgr.getAllActorSumDataWithType(tempActorItem.type));
                }
                else
                {
                    ALUGUICommon.setLabelTxt(tempActorItem.itemInfoText, tempTeam.DataAnalysisMgr.getAllActorSumDataWithType(tempActorItem.type) / 100);
                }
                ALUGUICommon.setGameObjEnable(tempActorItem.sld, tempActorItem.showSlid);
                ALUGUICommon.setSliderScale(tempActorItem.sld, _teamResult.getAllActorDataByPercent(tempActorItem.type));
            }
        }
        //玩家数据统计
        PlayerDataItem tempPlayerDataItem = null;
        // Player stats are shown without any scaling, unlike the two lists above.
        for (int i = 0; i < wnd.playerDataList.Count; i++)
        {
            tempPlayerDataItem = wnd.playerDataList[i];
            if (tempPlayerDataItem == null)
            {
                continue;
            }
            ALUGUICommon.setLabelTxt(tempPlayerDataItem.itemInfoText, tempTeam.DataAnalysisMgr.getPlayerDataWithType(tempPlayerDataItem.type));
            ALUGUICommon.setGameObjEnable(tempPlayerDataItem.sld, tempPlayerDataItem.showSlid);
            ALUGUICommon.setSliderScale(tempPlayerDataItem.sld, _teamResult.getPlayerDataWithTypeByPercent(tempPlayerDataItem.type));
        }
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(tempTeam.Player.playerHeadPic, tempTeam.Player.iconBgk);
        }
		ALUGUICommon.setLabelTxt (wnd.analysisItemName,tempTeam.Player.playerName);
		// The self marker is shown only on the current player's row.
		ALUGUICommon.setGameObjEnable (wnd.selfShowList, tempTeam.Player.isCurPlayer);
    }
    /// <summary>
    /// Turns on the own-camp objects and turns off the enemy ones, or the reverse; wnd is read
    /// without a check.
    /// </summary>
    public void setColor(bool _selfCamp)
    {
        ALUGUICommon.setGameObjEnable(wnd.selfCampGoList, _selfCamp);
        ALUGUICommon.setGameObjEnable(wnd.enemyCampGoList, !_selfCamp);
    }
}
