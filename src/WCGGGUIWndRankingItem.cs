/*
 * One leaderboard row. setItem stores the rank record and fills three parts: a player-icon
 * sub-window, either a rank sprite or a plain rank number, and a rank badge built with the
 * grade-icon window, including stars and legend score. The row's click handler uses the stored
 * record to request the other player's details, so clicks do nothing until setItem has received
 * data. The sub-windows are created from the prefab on init, reset with the row and discarded with
 * it.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

/// <summary>
/// 排行榜item显示窗口
/// </summary>
public class WCGGGUIWndRankingItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoRankingItem>
{
    /// <summary>
    /// Set only by setItem with non-null data. A null call, which the grid makes for an
    /// out-of-range index, keeps the previous record and display.
    /// </summary>
    WCGRankInfo _m_riRankInfo;              // 排行榜item数据，点击时查询用户详细信息所用
	WCGGuiWndSprite _m_wRankIconWnd;				//排行榜背景icon
    WCGGGUIWndPlayerIcon _m_wPlayerIcon;    // 玩家活动窗口
    WCGGGUIWndGradeIcon _m_wGradesWnd;      // 段位窗口

    public WCGGGUIWndRankingItem(WCGGGUIMonoRankingItem _wnd) : base(_wnd)
    {

	}

    #region 基础窗口

    /// <summary>
    /// 显示窗口
    /// </summary>
    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 打开窗口观察者对象
    /// </summary>
    protected override void _onReset()
    {
        // Reset drops the rank sprite's texture and resets both sub-windows, but it keeps
        // _m_riRankInfo.
        if(_m_wRankIconWnd != null)
        {
            _m_wRankIconWnd.discardTexture();
        }

        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }

        if(_m_wGradesWnd != null)
        {
            _m_wGradesWnd.resetWnd();
        }
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wRankIconWnd != null)
        {
            _m_wRankIconWnd.discard();
        }
        _m_wRankIconWnd = null;

        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;

        if(_m_wGradesWnd != null)
        {
            _m_wGradesWnd.discard();
        }
        _m_wGradesWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if(null != wnd.iconRanking)
        {
            _m_wRankIconWnd = new WCGGuiWndSprite(wnd.iconRanking);
        }

        if(wnd.monoPlayerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        if(wnd.monoGrades != null)
        {
            _m_wGradesWnd = new WCGGGUIWndGradeIcon(wnd.monoGrades);
        }

        // A click anywhere on the row opens the player details for the stored record.
        ALUGUICommon.combineBtnClick(wnd.clickBtn, _showPlayerDetails);
    }

    #endregion

    #region 响应事件

    void _showPlayerDetails(GameObject _btn)
    {
        // Clicks are ignored until a record has been set.
        if(_m_riRankInfo == null)
        {
            return;
        }

        // The lookup is keyed by the record's UID and marked as a normal player lookup.
        WCGSingleton<WCGOtherPlayerMgr>.instance.reqLookUpOtherPlayerInfo(_m_riRankInfo.UID, EWCGPlayerDetailsType.NORMAL_PLAYER);   
    }

    #endregion

    #region 外部接口

    /// <summary>
    /// 设置显示数据内容
    /// </summary>
    /// <param name="_data"></param>
    public void setItem(WCGRankInfo _data)
    {
        if(_data == null)
        {
            return;
        }

		_m_riRankInfo = _data;

        // 设置玩家信息
        if(_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
            // The UID line is a translated string with the UID as its argument. The icon and its
            // background come from the record.
            _m_wPlayerIcon.setPlayerInfo(_m_riRankInfo.icon, _m_riRankInfo.PlayerName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _data.UID), _m_riRankInfo.iconBgk);
        }

        //设置排名数据
        if(_data.dataRef.icon.mainId == 0 && _data.dataRef.icon.subId == 0) // icon为0表示直接显示数字
        {
            // Number mode: the icon root is hidden, the text root is shown, and the sprite helper
            // is hidden too.
            ALUGUICommon.setGameObjEnable(wnd.iconRankGo, false);
            ALUGUICommon.setGameObjEnable(wnd.rankingTxtGo, true);

            if (_m_wRankIconWnd != null)
            {
                _m_wRankIconWnd.hideWnd();
            }
            
            ALUGUICommon.setLabelTxt(wnd.txtRanking, _m_riRankInfo.Rank);
        }
        else
        {
            // Sprite mode does the reverse toggles and loads the sprite from the record's dataRef
            // icon.
            ALUGUICommon.setGameObjEnable(wnd.iconRankGo, true);
            ALUGUICommon.setGameObjEnable(wnd.rankingTxtGo, false);

            if (_m_wRankIconWnd != null)
            {
                _m_wRankIconWnd.showWnd();
                _m_wRankIconWnd.setTexture(_data.dataRef.icon);
            }
        }
        
        //段位：name，icon
        if(_m_wGradesWnd != null)
        {
            _m_wGradesWnd.showWnd();
            // Stars are narrowed to int for the grade window. For legend ranks, the grade window
            // shows Legendscore instead of stars.
            _m_wGradesWnd.setGrades(_data.Grades, (int)_data.Stars, _data.Legendscore);
        }
    }


    #endregion
}
