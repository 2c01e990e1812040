/*
 * Wraps one progress node and shows its level label. It compares the node's config level with the
 * player level and the current progress task level to choose level and task states. It also owns
 * the node's go-to panel. Clicking the node forwards to that panel, which asks the main window to
 * expand it.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndGrowUpProgressNodeItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGrowUpProgressNodeItem>
{
	#region Private
    private WCGGGUIWndGrowUpProgressNodeGoToPanel _m_wGoToPanel;
    private WCGGrowUpProgressRefObj _m_ref;
	#endregion

	public WCGGGUIWndGrowUpProgressNodeItem( WCGGGUIMonoGrowUpProgressNodeItem _wnd ) : base( _wnd )
	{
	}

	protected override void _onShowWnd ()
	{
	}

	protected override void _onHideWnd ()
	{
	}

	protected override void _onReset ()
	{
        if (_m_wGoToPanel != null)
        {
            _m_wGoToPanel.resetWnd();
        }
	}

	protected override void _onDiscard ()
	{
        if ( _m_wGoToPanel != null )
        {
            _m_wGoToPanel.discard();
        }
        _m_wGoToPanel = null;
	}

	protected override void _onWndInitDone ()
	{
        if ( wnd == null )
        {
            return;
        }
        if (wnd.monoGoToPanel != null)
        {
            _m_wGoToPanel = new WCGGGUIWndGrowUpProgressNodeGoToPanel( wnd.monoGoToPanel );
        }
		ALUGUICommon.combineBtnClick( wnd.btnShowGoToPanel, _onClick );
		// The panel starts collapsed.
		GoToPanelChgToSmall();
	}

	public void InitData( WCGGrowUpProgressRefObj _ref )
	{
        if ( _ref == null )
        {
            return;
        }
        // Setting the same config row again is skipped, so the label is written once per row.
        if ( _m_ref == _ref )
        {
            return;
        }
		_m_ref = _ref;
		ALUGUICommon.setLabelTxt( wnd.txtLevel, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*progress_task_level"), _m_ref.level ));
	}

	/// <summary>
	/// InitData must run first, since this reads _m_ref.level.
	/// </summary>
	public void refreshData( long _playerLevel, long _taskLevel )
	{
		if ( wnd == null )
		{
			return;
		}
		//先更新等级区间状态
		if ( _playerLevel < _m_ref.level )
		{
			// Below the node's level the node is NoTouch, its task marker and go-to panel are
			// hidden, and the task state is left unchanged.
			wnd.ChgLevelState( EGrowUpLevelState.NoTouch );
			ALUGUICommon.setGameObjEnable( wnd.goTaskStateContainer, false );
			if ( _m_wGoToPanel != null )
            {
                _m_wGoToPanel.hideWnd();
            }
			return;
		}

		// From here the panel is refilled on every refresh. Example with node level 5: player
		// level 7 gives Touched and 5 gives Cur; task level 6 gives Finished, 5 gives Cur and 4
		// gives NoFinish.
		ALUGUICommon.setGameObjEnable( wnd.goTaskStateContainer, true );
		if ( _m_wGoToPanel != null )
		{
            _m_wGoToPanel.showWnd();
            _m_wGoToPanel.SetData( _m_ref );
		}

		if ( _playerLevel > _m_ref.level )
		{
			wnd.ChgLevelState( EGrowUpLevelState.Touched );
		}
		else if ( _playerLevel == _m_ref.level )
		{
			wnd.ChgLevelState( EGrowUpLevelState.Cur );
		}

		//再跟新任务等级状态
		if ( _taskLevel > _m_ref.level )
		{
			wnd.ChgTaskState( EGrowUpTaskState.Finished );
		}
		else if ( _taskLevel == _m_ref.level )
		{
			wnd.ChgTaskState( EGrowUpTaskState.Cur );
		}
		else
		{
			wnd.ChgTaskState( EGrowUpTaskState.NoFinish );
		}
	}

    public void GoToPanelChgToSmall()
    {
        if ( _m_wGoToPanel != null )
        {
            _m_wGoToPanel.ChgToSmall();
        }
    }

	public void SetAsLastOne(bool _value)
	{
		// True shows the connector to the next node.
		ALUGUICommon.setGameObjEnable( wnd.goNextNodLine, _value );
	}

	private void _onClick( GameObject _go )
	{
        if ( _m_wGoToPanel != null )
        {
            _m_wGoToPanel.ChgPanelByClickParent();
        }
	}
}
