/// <summary>
/// 战斗分析中单个英雄或玩家数据条目窗体
/// </summary>
public class WCGGGUIWndCommonHeroAnalysisItem
    : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonHeroAnalysisItem>
{
    /// <summary>
    /// 点击显示或者隐藏整个排序按钮后的回调事件
    /// </summary>
    private System.Action<bool, WCGGGUIWndCommonHeroAnalysisItem> _m_aClickShowHideBtn;

    //bigCharacterIconWnd
    private WCGGuiWndSprite _m_wActorSpriteWnd;

    //playerIcon
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;

    /// <summary>
    /// WCGGGUIWndCommonHeroAnalysisItem构造函数
    /// </summary>
    /// <param name="_wnd">绑定的窗体组件</param>
    public WCGGGUIWndCommonHeroAnalysisItem(WCGGGUIMonoCommonHeroAnalysisItem _wnd)
        : base(_wnd)
    {
        // The callback starts unset. Until ClickShowHideBtn is assigned, a click only swaps the
        // Show and Hide buttons.
        _m_aClickShowHideBtn = null;
    }

    #region 回调事件
    /// <summary>
    /// 点击显示或者隐藏整个排序按钮后的回调事件
    /// </summary>
    public System.Action<bool, WCGGGUIWndCommonHeroAnalysisItem> ClickShowHideBtn
    {
        get { return _m_aClickShowHideBtn; }
        set { _m_aClickShowHideBtn = value; }
    }
    #endregion

    #region 重载函数
    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Reset releases the loaded texture and clears the player icon but keeps both wrappers, so the
    /// item can be filled again. _onDiscard is what drops them.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wActorSpriteWnd != null)
        {
            _m_wActorSpriteWnd.discardTexture();
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        // The callback is cleared first, so a late click cannot reach the owner once the wrappers
        // are released.
        _m_aClickShowHideBtn = null;

        if (_m_wActorSpriteWnd != null)
        {
            _m_wActorSpriteWnd.discard();
        }
        _m_wActorSpriteWnd = null;

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
    }

    /// <summary>
    /// The wrappers are created only when the bound mono and its components exist. Every later use
    /// of _m_wActorSpriteWnd or _m_wPlayerIcon is null-checked for that reason.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }
        // The click handlers are bound once here, so _onClickShow and _onClickHide depend on
        // initialisation having finished.
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnShow, _onClickShow);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnHide, _onClickHide);
        if(null != wnd.analysisItemImage)
        {
            _m_wActorSpriteWnd = new WCGGuiWndSprite(wnd.analysisItemImage);
        }

        if(null != wnd.playerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }
    }
    #endregion

    #region 界面事件
    /// <summary>
    /// The owner is told true (show) before the buttons swap. _setGameObjectEnable(false) then
    /// hides Show and reveals Hide.
    /// </summary>
    private void _onClickShow(UnityEngine.GameObject _go)
    {
        if (_m_aClickShowHideBtn != null)
        {
            _m_aClickShowHideBtn(true, this);
        }

        _setGameObjectEnable(false);
    }

    /// <summary>
    /// This mirrors _onClickShow. It reports false, then brings back Show and hides Hide.
    /// </summary>
    private void _onClickHide(UnityEngine.GameObject _go)
    {
        if (_m_aClickShowHideBtn != null)
        {
            _m_aClickShowHideBtn(false, this);
        }

        _setGameObjectEnable(true);
    }
    #endregion

    #region 公开方法
    /// <summary>
    /// 设置控件是否可用
    /// </summary>
    /// <param name="_isshow"></param>
    private void _setGameObjectEnable(bool _isshow)
    {
        // btnShow and btnHide are always set to opposite states, so exactly one is visible after
        // this call.
        if (wnd == null)
        {
            return;
        }

        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnShow, _isshow);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnHide, !_isshow);
    }

    /// <summary>
    /// 设置单体宠物，每个英雄的数据
    /// </summary>
    /// <param name="_heroDate">目标英雄数据</param>
    public void setRefInfoItem(WCGBattleDataAnalysisMgr.ActorBattleData _heroDate)
    {
        if (wnd == null)
        {
            return;
        }

        SumDataItem tempItem = null;
        for (int index = 0; index < wnd.itemList.Count; index++)
        {
            tempItem = wnd.itemList[index];
            if (tempItem== null)
            {
                continue;
            }

            // LEVEL and FAINT are shown as returned. Every other type is divided by 100 with
            // integer division, so a stored 12345 shows as 123.
            if (tempItem.type == EWCGActorDataAnalysisType.LEVEL || tempItem.type == EWCGActorDataAnalysisType.FAINT)
            {
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, _heroDate.getDataVal(tempItem.type));

            }
            else
            {
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, _heroDate.getDataVal(tempItem.type) / 100L);
            }
            // The slider takes its fill from getDataValPrecent. It is then shown or hidden
            // according to the row's own showSlid flag.
            GarvaFen.ALUGUICommon.setSliderScale(tempItem.sld, _heroDate.getDataValPrecent(tempItem.type));
            GarvaFen.ALUGUICommon.setGameObjEnable(tempItem.sld, tempItem.showSlid); ;
        }

        // A hero row shows the actor icon and hides the player icon. setRefInfoSum does the
        // reverse.
        if(_m_wActorSpriteWnd != null)
        {
            _m_wActorSpriteWnd.setTexture(_heroDate.ActorData.small_icon);
        }
        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.hideWnd();
        }

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, _heroDate.ActorName);

        // Hero rows use the actor layout and hide both expand buttons, so only summary rows can be
        // expanded.
        chgActorOrPlayerShow(false);
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.btnShow);
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.btnHide);
    }

    /// <summary>
    /// 设置小计数据信息
    /// </summary>
    /// <param name="_teamResult"></param>
    public void setRefInfoSum(WCGTeamResult _teamResult)
    {
        // The guard covers the team result, its team, the analysis manager and wnd. Team.Player is
        // used below without a check, so it must be set.
        if (_teamResult == null || _teamResult.Team == null || _teamResult.Team.DataAnalysisMgr == null || wnd == null)
        {
            return;
        }
        WCGBattleTeam tempTeam = _teamResult.Team;
        SumDataItem tempItem = null;
        for (int index = 0; index < wnd.itemList.Count; index++)
        {
            tempItem = wnd.itemList[index];
            if (tempItem == null)
            {
                continue;
            }

            if (tempItem.type == EWCGActorDataAnalysisType.LEVEL || tempItem.type == EWCGActorDataAnalysisType.FAINT)
            {
                // Team sums are looked up per row by the pair (actorType, type). The same
                // raw-versus-divided-by-100 rule as setRefInfoItem applies.
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, _teamResult.Team.DataAnalysisMgr.getActorDateSumWithType(tempItem.actorType, tempItem.type));

            }
            else
            {
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, _teamResult.Team.DataAnalysisMgr.getActorDateSumWithType(tempItem.actorType, tempItem.type) / 100L);
            }
            // The slider percentage comes from the team result itself, not from DataAnalysisMgr.
            GarvaFen.ALUGUICommon.setSliderScale(tempItem.sld, _teamResult.getActorDataByPrecent(tempItem.actorType, tempItem.type));
            GarvaFen.ALUGUICommon.setGameObjEnable(tempItem.sld, tempItem.showSlid);
        }

        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(_teamResult.Team.Player.playerHeadPic, _teamResult.Team.Player.iconBgk);
        }
        if(_m_wActorSpriteWnd != null)
        {
            _m_wActorSpriteWnd.hideWnd();
        }

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, _teamResult.Team.Player.playerName);

        // 展示自己的装饰条
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selfShowList, _teamResult.Team.Player.isCurPlayer);

        // A summary row starts collapsed, with Show visible and Hide hidden, and switches to the
        // player layout.
        _setGameObjectEnable(true);
        chgActorOrPlayerShow(true);
    }

    /// <summary>
    /// 切换显示显示玩家信息或者是显示英雄信息
    /// </summary>
    /// <param name="_isPlayer">true:玩家信息 false:英雄信息</param>
    public void chgActorOrPlayerShow(bool _isPlayer)
    {
        // playerShowList and actorShowList are always set to opposite states.
        if (wnd != null)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.playerShowList, _isPlayer);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.actorShowList, !_isPlayer);
        }
    }

    /// <summary>
    /// 显示当前阵营或者显示敌对阵营
    /// </summary>
    /// <param name="_selfCamp">true:自己所在阵营 false:敌对阵营</param>
    public void setColor(bool _selfCamp)
    {
        // wnd is used without a null check, so it must be bound before setColor is called. The
        // self-camp and enemy-camp objects are set to opposite states.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selfCampGoList, _selfCamp);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.enemyCampGoList, !_selfCamp);
    }
    #endregion 公开方法
}
