/*
 * One row of the rank reward list. Given a rank id, it shows the rank icon, the translated rank
 * name, a marker for the player's own rank and the items of that rank's daily reward. The grid
 * container calls setGrade on every refresh. The row remembers the last id it drew, so a repeated
 * call with the same id only updates the marker. The icon and reward sub-windows are built from
 * the prefab on init and discarded with the row.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 段位显示窗口
/// </summary>
public class WCGGGUIWndGradeRewardItem : _ATALUGUIBasicGridItemWnd<WCGGGUIMonoGradeRewardItem>
{
    /// <summary>
    /// Last drawn id. It is -1 after init, so the first non-negative id always draws.
    /// </summary>
    long _m_lGradeId;                               // 段位Id
	WCGGuiWndTexture _m_wIconWnd;					//段位图标
    WCGGGUIWndTaskRewardGrid _m_wItemGridWnd;

    public WCGGGUIWndGradeRewardItem(WCGGGUIMonoGradeRewardItem _wnd) : base(_wnd)
    {

	}

    protected override UnityEngine.Texture _defaultReplaceTexture
    {
        get
        {
            return null;
        }
    }

    protected override GarvaFen._AALUITextureCacheMgr _textureCacheMgr
    {
        get
        {
            return null;
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Reset clears only the reward grid. _m_lGradeId is kept, so a reused row that gets the
        // same id still skips the redraw.
        if(_m_wItemGridWnd != null)
        {
            _m_wItemGridWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;

        if(_m_wItemGridWnd != null)
        {
            _m_wItemGridWnd.discard();
        }
        _m_wItemGridWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.iconGrade != null)
        {
            _m_wIconWnd = new WCGGuiWndTexture(wnd.iconGrade);
        }

        if(wnd.monoItemGrid != null)
        {
            _m_wItemGridWnd = new WCGGGUIWndTaskRewardGrid(wnd.monoItemGrid);
        }

        // 初始化数据
        _m_lGradeId = -1;
    }

    #region 外部接口

    /// <summary>
    /// 设置窗口状态
    /// </summary>
    public void setGrade(long _gradeId, bool _isMyGrade)
    {
        // Negative ids are ignored and leave the row unchanged.
        if(_gradeId < 0)
        {
            return;
        }

        // Same id as last time skips the redraw, but the my-tier flag is still updated.
        if(_gradeId == _m_lGradeId)
        {
            ALUGUICommon.setGameObjEnable(wnd.goMyGradeFlag, _isMyGrade);
            return;
        }

        // The id is stored before the table lookup. An id missing from the table therefore takes
        // the marker-only path on the next call with that id.
        _m_lGradeId = _gradeId;
        WCGGradesRefObj gradesRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_lGradeId);
        if(gradesRef == null)
        {
            if (_m_wIconWnd != null)
            {
                _m_wIconWnd.hideWnd();
            }
            return;
        }

        // 显示段位icon
        if (_m_wIconWnd != null)
        {
            // The texture is set from the icon's mainId and subId pair.
            _m_wIconWnd.setTexture(gradesRef.icon.mainId, gradesRef.icon.subId);
        }

        // 获取段位名称
        ALUGUICommon.setLabelTxt(wnd.txtGradeName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("*grades_{0}", _m_lGradeId)));

        // 显示是否为本人段位
        ALUGUICommon.setGameObjEnable(wnd.goMyGradeFlag, _isMyGrade);

        // 显示奖励物品
        if(_m_wItemGridWnd != null)
        {
            // Reward items are gathered from the entry's daily_reward_id into a fresh list, which
            // is passed to the grid as an array.
            List<ItemShowData> items = new List<ItemShowData>();
            ItemShowData.findItemList(gradesRef.daily_reward_id, items);
            _m_wItemGridWnd.setItemList(false, items.ToArray());
        }
    }

    #endregion
}
