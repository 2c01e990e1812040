/*
 * Chapter star reward panel. It shows a "current/total" star count and a red tip when a chapter
 * reward is available, and it owns a popup grid of star reward tiers. A button click first tries
 * to request the chapter reward, and it toggles the grid only when that request returns false. The
 * grid's x scale tells whether the grid is open. refresh updates the count and tip only, not the
 * grid.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndNewPVEChapterPageReward:_AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVEChapterPageReward>
{
	private WCGGGUIWndNewPVEChapterPageRewardGrid		_m_wRewardGrid;
	private WCGPVEChapterInfo							_m_cChapterInfo;
	private WCGGGUIWndCommonRedTip						_m_wRedTip;
	
	public WCGGGUIWndNewPVEChapterPageReward( WCGGGUIMonoNewPVEChapterPageReward _wnd ) : base( _wnd )
	{
	}

	protected override void _onDiscard()
	{
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.discard();
			_m_wRewardGrid = null;
		}

		if (_m_wRedTip != null)
		{
			_m_wRedTip.discard();
		}

		_m_cChapterInfo = null;
	}

	protected override void _onHideWnd()
	{
	}

	protected override void _onReset()
	{
	}

	protected override void _onShowWnd()
	{
	}

	protected override void _onWndInitDone()
	{
		if (wnd == null)
		{
			return;
		}

		if (wnd.redTip != null)
		{
			_m_wRedTip = new WCGGGUIWndCommonRedTip(wnd.redTip);
		}

		if (wnd.rewardGrid != null)
		{
			_m_wRewardGrid = new WCGGGUIWndNewPVEChapterPageRewardGrid(wnd.rewardGrid);
		}

		ALUGUICommon.combineBtnClick(wnd.clickBtn,_onClickRewardBtn);
	}

	public void init(WCGPVEChapterInfo _chapterInfo)
	{
		if (_chapterInfo == null)return;

		_m_cChapterInfo = _chapterInfo;
		_initRewardBtn();
		_initRewardGrid();
	}

	public void refresh()
	{
		if (_m_cChapterInfo == null)return;

		_initRewardBtn();
	}

	private void _initRewardBtn()
	{
		// The red tip count is 1 when a chapter reward is available and 0 otherwise.
		Boolean _hasChapterReward = _m_cChapterInfo.hasChapterReward();
		if (_m_wRedTip != null)
		{
			if (_hasChapterReward)
			{
				_m_wRedTip.showRedTipNum(1);
			}
			else
			{
				_m_wRedTip.showRedTipNum(0);
			}
		}

		// Example: 7 earned stars in a chapter with 15 in total gives "7/15".
		String _text = _m_cChapterInfo.getCurChapterStarNum() + "/" + _m_cChapterInfo.getChapterTotalStarNum();
		ALUGUICommon.setLabelTxt(wnd.starNum,_text);
	}

	private void _initRewardGrid()
	{
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.init(_m_cChapterInfo.starRewardList);
		}
	}

	private void _onClickRewardBtn(GameObject _btn)
	{
		if (_m_cChapterInfo == null)return;

		// A successful request uses up the click, and the grid is not toggled.
		if (_m_cChapterInfo.tryReqChapterReward())
			return;

		if (_m_wRewardGrid != null)
		{
			// The grid is opened and closed by scaling it to 1 or 0, so a zero x scale means the
			// grid is closed.
			if (_m_wRewardGrid.rectTransform.localScale.x != 0)
			{
				_m_wRewardGrid.hideGrid();
			}
			else
			{
				_m_wRewardGrid.showGrid();
			}
		}
	}

	public void hideRewardGrid()
	{
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.hideGrid();
		}
	}
}
