/*
 * One row of a battle data analysis panel, which shows either a single actor's stats or one team
 * player's summed stats. setRefInfoItem fills the row's stat labels and sliders from an
 * ActorBattleData, shows the hero sprite, hides the player icon, switches to the actor view and
 * disables both buttons. setRefInfoSum fills the same rows from the team's DataAnalysisMgr, shows
 * the player head, hides the hero sprite and switches to the player view. The Show and Hide
 * buttons report to the ClickShowHideBtn callback and swap which of the two is visible. Child
 * wrappers are built in _onWndInitDone, have their textures released in _onReset and are dropped
 * in _onDiscard.
 */
using UnityEngine;
using GarvaFen;
using System;

//牌局系统数据条目177_2
public class WCGGGUIWndCommonActorAnalysisItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonActorAnalysisItem>
{
    #region Var

    //点击显示/隐藏按钮
    private Action<bool, WCGGGUIWndCommonActorAnalysisItem> _m_aClickShowHideBtn;
    //英雄图片
    private WCGGuiWndSprite _m_wHeroSpriteWnd;

    /// <summary>
    /// Player head wrapper, created only when wnd.playerIcon exists, so it can stay null and every
    /// use checks for that.
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;

    #endregion

    public WCGGGUIWndCommonActorAnalysisItem(WCGGGUIMonoCommonActorAnalysisItem _wnd) : base(_wnd)
    {
        _m_aClickShowHideBtn= null;
    }
    /// <summary>
    /// Raised by the Show button with true and by the Hide button with false, together with this
    /// row, so one listener can tell which row toggled and which way.
    /// </summary>
    public Action<bool, WCGGGUIWndCommonActorAnalysisItem> ClickShowHideBtn
    {
        get
        {
            return _m_aClickShowHideBtn;
        }
        set
        {
            _m_aClickShowHideBtn = value;
        }
    }
    //显示子窗口
    protected override void _onShowWnd()
    {
    }
    //隐藏子窗口
    protected override void _onHideWnd()
    {
    }
    /// <summary>
    /// Releases the sprite texture and resets the icon but keeps both wrappers, so the row can be
    /// filled again without running init again.
    /// </summary>
    protected override void _onReset()
    {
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
    /// <summary>
    /// Drops the callback and discards both wrappers, then nulls them so later null checks skip
    /// them.
    /// </summary>
    protected override void _onDiscard()
    {
        //内部子窗口
        _m_aClickShowHideBtn = null;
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
    /// <summary>
    /// Buttons are bound first; each child wrapper is created only if its scene object is assigned.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        //child window
        ALUGUICommon.combineBtnClick(wnd.btnShow, _onClickShow);
        ALUGUICommon.combineBtnClick(wnd.btnHide, _onClickHide);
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
    /// Notifies the listener before swapping buttons; passing false hides btnShow and shows
    /// btnHide, so only the opposite action stays clickable.
    /// </summary>
    void _onClickShow(GameObject _go)
    {
		if(_m_aClickShowHideBtn!=null)
		{
			_m_aClickShowHideBtn(true,this);
		}
		_setGameObjectEnable(false);
    }

	void _onClickHide(GameObject _go)
    {
		if(_m_aClickShowHideBtn!=null)
		{
			_m_aClickShowHideBtn(false,this);
		}
		_setGameObjectEnable(true);
    }

	/// <summary>
	/// true shows btnShow and hides btnHide, false does the reverse, so exactly one of the two is
	/// active.
	/// </summary>
	void _setGameObjectEnable(bool _isshow)
	{
		if(null == wnd)
		{
		return;
		}

		ALUGUICommon.setGameObjEnable(wnd.btnShow,_isshow);
		ALUGUICommon.setGameObjEnable(wnd.btnHide,!_isshow);
	}

	/// <summary>
	/// Fills the row for one actor; the loop reads every entry of wnd.itemList and skips null
	/// entries.
	/// </summary>
	public void setRefInfoItem(WCGBattleDataAnalysisMgr.ActorBattleData _actorDate)
	{
        if (wnd == null)
        {
            return;
        }
        SumDataItem tempDataItem = null;
        for (int i = 0; i < wnd.itemList.Count; i++)
        {
            tempDataItem = wnd.itemList[i];
            if (tempDataItem == null)
            {
                continue;
            }
            // Level and skill-1 use counts are shown raw; every other type is divided by 100, e.g.
            // a stored 2500 displays as 25.
            if (tempDataItem.type == EWCGActorDataAnalysisType.LEVEL || tempDataItem.type == EWCGActorDataAnalysisType.SKILL_1_USE_TIMES)
            {
                ALUGUICommon.setLabelTxt(tempDataItem.itemInfoText, _actorDate.getDataVal( tempDataItem.type));
            }
            else
            {
                ALUGUICommon.setLabelTxt(tempDataItem.itemInfoText, _actorDate.getDataVal( tempDataItem.type) / 100);
            }
            // Slider length comes from the actor's percent value for the same type, and the slider
            // is then shown only if the item's showSlid is set.
            ALUGUICommon.setSliderScale(tempDataItem.sld, _actorDate.getDataValPrecent(tempDataItem.type));
            ALUGUICommon.setGameObjEnable(tempDataItem.sld, tempDataItem.showSlid);
        }
        if(_m_wHeroSpriteWnd != null)
        {
            _m_wHeroSpriteWnd.setTexture(_actorDate.ActorData.small_icon);
        }
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.hideWnd();
        }
		// The actor name is set on the same label that setRefInfoSum uses for the player name.
		ALUGUICommon.setLabelTxt (wnd.analysisItemName,_actorDate.ActorName);

		//胜点统计隐藏
		chgActorOrPlayerShow (false);
		//卡牌显示时按钮都灰色
		ALUGUICommon.setGameObjDisable (wnd.btnShow);
		ALUGUICommon.setGameObjDisable (wnd.btnHide);
    }

	/// <summary>
	/// Returns without changes if the result, team, player, analysis manager or wnd is missing, so
	/// every later dereference in the method is covered.
	/// </summary>
	public void setRefInfoSum(WCGTeamResult _teamResult)
	{
		if (_teamResult == null || _teamResult.Team ==null || _teamResult.Team.Player == null || _teamResult.Team.DataAnalysisMgr ==null ||null == wnd) 
		{
			return;
		}
		WCGBattleTeam tempTeam = _teamResult.Team;

        SumDataItem tempDataItem = null;
        for (int i = 0; i < wnd.itemList.Count; i++)
        {
            tempDataItem = wnd.itemList[i];
            if (tempDataItem == null)
            {
                continue;
            }
            // Values are team sums for the item's actorType, with the same raw versus
            // divide-by-100 rule as setRefInfoItem.
            if (tempDataItem.type == EWCGActorDataAnalysisType.LEVEL || tempDataItem.type == EWCGActorDataAnalysisType.SKILL_1_USE_TIMES)
            {
                ALUGUICommon.setLabelTxt(wnd.itemList[i].itemInfoText, tempTeam.DataAnalysisMgr.getActorDateSumWithType(tempDataItem.actorType,tempDataItem.type));
            }
            else
            {
                ALUGUICommon.setLabelTxt(wnd.itemList[i].itemInfoText, tempTeam.DataAnalysisMgr.getActorDateSumWithType(tempDataItem.actorType,tempDataItem.type) / 100);
            }
            // Slider scale comes from the team result's percent value rather than from the
            // analysis manager.
            ALUGUICommon.setSliderScale(tempDataItem.sld,_teamResult.getActorDataByPrecent(tempDataItem.actorType, tempDataItem.type));
            ALUGUICommon.setGameObjEnable(tempDataItem.sld, tempDataItem.showSlid);
        }
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(tempTeam.Player.playerHeadPic, tempTeam.Player.iconBgk);
        }
        if (_m_wHeroSpriteWnd != null)
        {
            _m_wHeroSpriteWnd.hideWnd();
        }
		ALUGUICommon.setLabelTxt (wnd.analysisItemName,tempTeam.Player.playerName);
		// The self marker is shown only on the row of the current player.
		ALUGUICommon.setGameObjEnable (wnd.selfShowList, tempTeam.Player.isCurPlayer);
		//默认按钮灰色
		_setGameObjectEnable (true);

		//显示切换
		chgActorOrPlayerShow (true);
	}

	//切换显示窗口
	public void chgActorOrPlayerShow(bool _isPlayer)
	{
		if (wnd != null) 
		{
			ALUGUICommon.setGameObjEnable (wnd.playerShowList, _isPlayer);
			ALUGUICommon.setGameObjEnable (wnd.actorShowList, !_isPlayer);
		}
	}
    /// <summary>
    /// Swaps between the own-camp and enemy-camp objects; expects wnd to be set, since it is read
    /// without a check.
    /// </summary>
    public void setColor(bool _selfCamp)
    {
        ALUGUICommon.setGameObjEnable(wnd.selfCampGoList, _selfCamp);
        ALUGUICommon.setGameObjEnable(wnd.enemyCampGoList, !_selfCamp);
    }
}
