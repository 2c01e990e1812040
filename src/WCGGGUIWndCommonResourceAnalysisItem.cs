/// <summary>
/// 结算英雄资源数据
/// </summary>
public class WCGGGUIWndCommonResourceAnalysisItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonResourceAnalysisItem>
{
    //bigCharacterIconWnd
    private WCGGuiWndSprite _m_wHeroSpriteWnd;

    //playerIcon
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;

    /// <summary>
    /// The sprite and player-icon wrappers are created later, in _onWndInitDone, not here.
    /// </summary>
    public WCGGGUIWndCommonResourceAnalysisItem(WCGGGUIMonoCommonResourceAnalysisItem _wnd)
        : base(_wnd)
    {

    }

    #region 重载函数
    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Reset clears the texture and the player icon but keeps both wrappers so the row can be
    /// reused.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wHeroSpriteWnd != null)
        {
            _m_wHeroSpriteWnd.discardTexture();
        }
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
    }

    /// <summary>
    /// Discard releases both wrappers and nulls them; setRefInfo checks each one before use.
    /// </summary>
    protected override void _onDiscard()
    {
        if(_m_wHeroSpriteWnd != null )
        {
            _m_wHeroSpriteWnd.discard();
        }
        _m_wHeroSpriteWnd = null;

        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
    }

    /// <summary>
    /// Each wrapper is created only when its component exists on the bound mono.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }

        if (null != wnd.analysisItemImage)
        {
            _m_wHeroSpriteWnd = new WCGGuiWndSprite(wnd.analysisItemImage);
        }

        if (null != wnd.playerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }
    }
    #endregion

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="_teamResult">队伍结算信息</param>
    public void setRefInfo(WCGTeamResult _teamResult)
    {
        // Team.Player is used below without a null check, so it must be set on any team passed
        // here.
        if (wnd == null || _teamResult == null || _teamResult.Team == null || _teamResult.Team.DataAnalysisMgr == null)
        {
            return;
        }
        WCGBattleTeam team = _teamResult.Team;

        //玩家名称
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, team.Player.playerName);

        // The rows fill in three passes over the mono's lists: gained resources, hero totals, and
        // wasted resources. Each list is skipped when null, and each null row is skipped.
        ResourceAnalysisItemData resData = null;
        // 资源获得
        if (wnd.resourceDataList != null)
        {
            for (int index = 0; index < wnd.resourceDataList.Count; index++)
            {
                resData = wnd.resourceDataList[index];
                if(resData == null)
                {
                    continue;
                }

                // SCORE totals are shown as returned. Every other resource type's total is divided
                // by 100.
                if (resData.type == EWCGResouceType.SCORE)
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(wnd.resourceDataList[index].itemInfoText, team.DataAnalysisMgr.getResDataSumWithDataType(wnd.resourceDataList[index].type, EWCGResourceDataAnalysisType.TOTALNUM));
                }
                else
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(wnd.resourceDataList[index].itemInfoText, team.DataAnalysisMgr.getResDataSumWithDataType(wnd.resourceDataList[index].type, EWCGResourceDataAnalysisType.TOTALNUM) / 100);
                }
                // The slider's enabled state follows the row's showSlid flag. Its fill comes from
                // the team result's percentage for that resource type.
                GarvaFen.ALUGUICommon.setButtonEnable(wnd.resourceDataList[index].sld, wnd.resourceDataList[index].showSlid);
                GarvaFen.ALUGUICommon.setSliderScale(wnd.resourceDataList[index].sld, _teamResult.getResDataByPercent(wnd.resourceDataList[index].type));
            }
        }


        // 英雄信息
        if (wnd.actorSumDataList != null)
        {
            ActorDataItem actorDataItem = null;
            for (int index = 0; index < wnd.actorSumDataList.Count; index++)
            {
                actorDataItem = wnd.actorSumDataList[index];
                if (actorDataItem == null)
                {
                    continue;
                }

                // Hero totals are summed over all actors. LEVEL and FAINT stay raw; everything
                // else is divided by 100L, so 12345 shows as 123.
                if (actorDataItem.type == EWCGActorDataAnalysisType.LEVEL || actorDataItem.type == EWCGActorDataAnalysisType.FAINT)
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(wnd.actorSumDataList[index].itemInfoText, team.DataAnalysisMgr.getAllActorSumDataWithType(wnd.actorSumDataList[index].type));

                }
                else
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(wnd.actorSumDataList[index].itemInfoText, team.DataAnalysisMgr.getAllActorSumDataWithType(wnd.actorSumDataList[index].type) / 100L);
                }

                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.actorSumDataList[index].sld, wnd.actorSumDataList[index].showSlid);
                GarvaFen.ALUGUICommon.setSliderScale(wnd.actorSumDataList[index].sld, _teamResult.getAllActorDataByPercent(wnd.actorSumDataList[index].type));
            }
        }        

        // 资源浪费
        if (wnd.resourceWasteDataList != null)
        {
            // Waste rows get only a text value, divided by 100; no slider is set for them.
            ResourceAnalysisItemData resData2 = null;
            for (int index = 0; index < wnd.resourceWasteDataList.Count; index++)
            {
                resData2 = wnd.resourceWasteDataList[index];
                if (resData2 == null)
                {
                    continue;
                }

                GarvaFen.ALUGUICommon.setLabelTxt(wnd.resourceWasteDataList[index].itemInfoText, team.DataAnalysisMgr.getResDataWasteWithDataType(wnd.resourceWasteDataList[index].type) / 100);
            }
        }

        // The head picture and its background come from the team's player. The player name and the
        // self-only decoration are set after this.
        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(team.Player.playerHeadPic, team.Player.iconBgk);
        }

        // 设置玩家信息
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, team.Player.playerName);
        // 展示自己的装饰条
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selfShowList, team.Player.isCurPlayer);
    }

    /// <summary>
    /// 显示当前阵营或者显示敌对阵营
    /// </summary>
    /// <param name="_selfCamp">true:自己所在阵营 false:敌对阵营</param>
    public void setColor(bool _selfCamp)
    {
        // wnd must be bound before this is called. The self-camp and enemy-camp objects are set to
        // opposite states.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selfCampGoList, _selfCamp);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.enemyCampGoList, !_selfCamp);
    }
}
