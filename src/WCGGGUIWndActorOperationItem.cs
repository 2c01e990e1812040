/*
 * Drives one battle operation button: its icon, an optional name label, resource cost slots and a
 * gray state when disabled. _onWndInitDone wires the button's click, long-press and press events
 * to private handlers. It also wraps each non-null cost mono in a slot and caches the player's own
 * battle team. The owner fills the button with setOperationItem and sets the three delegates. The
 * handlers forward to those delegates, passing this item or the raw press data.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndActorOperationItem : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoActorOperationItem >
{
	private WCGGuiWndSprite _m_wtSpriteIconWnd = null;
    private List<WCGGGUIWndCommonBattleResItem> _m_lBattleResList = null;

    /// <summary>
    /// Each of these delegates may be null; the handlers check before invoking them.
    /// </summary>
    private System.Action<WCGGGUIWndActorOperationItem> _m_dClickItem = null;
    private System.Action<WCGGGUIWndActorOperationItem> _m_dLongPressDelegate = null;
    private System.Action<bool, UnityEngine.EventSystems.PointerEventData> _m_dPressItemAction = null;

    private WCGActorOperation _m_apActorOperation = null;
    /// <summary>
    /// Together with _m_apActorOperation, decides whether setOperationItem may skip the icon and
    /// gray refresh.
    /// </summary>
    private bool _m_bIsEnable = false;

    private WCGBattleTeam _m_btTeam = null;
    private WCGGGUIWndCommonBattleResItem tempResUIItem = null;

	public WCGGGUIWndActorOperationItem( WCGGGUIMonoActorOperationItem _wnd ) 
		:base( _wnd )
	{
        _m_dClickItem = null;
	}

    public System.Action<WCGGGUIWndActorOperationItem> clickItemAction
    {
        get
        {
            return _m_dClickItem;
        }
        set
        {
            _m_dClickItem = value;
        }
    }

    public System.Action<WCGGGUIWndActorOperationItem> longPressDelegate
    {
        get
        {
            return _m_dLongPressDelegate;
        }
        set
        {
            _m_dLongPressDelegate = value;
        }
    }

    public System.Action<bool, UnityEngine.EventSystems.PointerEventData> pressItemAction
    {
        get
        {
            return _m_dPressItemAction;
        }
        set
        {
            _m_dPressItemAction = value;
        }
    }

    public WCGActorOperation actorOperation
    {
        get
        {
            return _m_apActorOperation;
        }
    }
	
	protected override void _onShowWnd()
	{
		
	}
	
	protected override void _onHideWnd()
	{
		
	}
	
	/// <summary>
	/// Clearing the cached operation and enable flag means the next setOperationItem always
	/// reapplies the icon and gray state.
	/// </summary>
	protected override void _onReset()
	{
        if (_m_wtSpriteIconWnd != null)
        {
            _m_wtSpriteIconWnd.discardTexture();
        }

        _m_dClickItem = null;
        longPressDelegate = null;
        _m_dPressItemAction = null;

        _m_lBattleResList.Clear();
        _m_apActorOperation = null;
        _m_bIsEnable = false;
        _m_btTeam = null;
        tempResUIItem  = null;
	}
	
	protected override void _onDiscard()
	{
        if (_m_wtSpriteIconWnd != null)
        {
            _m_wtSpriteIconWnd.discard();
        }
        _m_wtSpriteIconWnd = null;
        _m_dClickItem = null;
        longPressDelegate = null;
        _m_dPressItemAction = null;

        _m_lBattleResList.Clear();
        _m_apActorOperation = null;
        _m_bIsEnable = false;
        _m_btTeam = null;
        tempResUIItem  = null;
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}

		if( null != wnd.icon )
		{
			_m_wtSpriteIconWnd = new WCGGuiWndSprite( wnd.icon );
		}

        ALUGUICommon.combineBtnClick(wnd.btnOperation, _onClickOperationButton);
        ALUGUICommon.combineBtnLongPress(wnd.btnOperation, _onLongPressSelectButton);
        ALUGUICommon.combineBtnPress(wnd.btnOperation, _onPressButton);


        _m_lBattleResList = new List<WCGGGUIWndCommonBattleResItem>();
        if (null != wnd.monoBattleResItemList)
        {
            WCGGGUIMonoCommonBattleResItem _temp = null;
            for (int i = 0; i < wnd.monoBattleResItemList.Count; i++)
            {
                _temp = wnd.monoBattleResItemList[i];
                if (_temp == null)
                {
                    continue;
                }

                tempResUIItem  = new WCGGGUIWndCommonBattleResItem(_temp);
                _m_lBattleResList.Add(tempResUIItem );
            }
        }

        // The team is read once here; the cost colors later check this team's resources.
        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
	}

    /// <summary>
    /// A null operation changes nothing. Costs and the name are refreshed on every call, so
    /// resource colors follow the team's current stock. Only the icon and gray state are skipped,
    /// and only when both the operation and the enable flag match the last call.
    /// </summary>
    public void setOperationItem(WCGActorLogic _actor, WCGActorOperation _actorOperation, bool _enable)
    {

        if( _actorOperation == null )
        {
            return;
        }

        _refreshResCost(_m_btTeam, _actorOperation.cost_condition_list);

        if (_actorOperation.name_is_show)
        {
            ALUGUICommon.setGameObjEnable( wnd.goName, true );
            ALUGUICommon.setLabelTxt( wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage( _actorOperation.operation_introduce ) );
        }
        else
        {
            ALUGUICommon.setGameObjEnable( wnd.goName, false );
            ALUGUICommon.setLabelTxt( wnd.txtName, string.Empty );
        }

        // 如果是同样的操作，直接退出
        if( _m_apActorOperation == _actorOperation && _enable == _m_bIsEnable )
        {
            return;
        }

        _m_apActorOperation = _actorOperation;
        _m_bIsEnable = _enable;
        if( _m_wtSpriteIconWnd != null )
        {
            _m_wtSpriteIconWnd.setTexture( _actorOperation.icon );
        }

        _setItemGray( !_enable );
    }

    /// <summary>
    /// Fills cost slot i from cost i and stops when the slots run out, then hides the slots from
    /// the filled count onward. For example, two costs and four slots show slots 0 and 1 and hide
    /// slots 2 and 3. The label shows produce_cost divided by 100 in integer math, so 550 shows 5,
    /// while the enough check gets the raw 550.
    /// </summary>
    private void _refreshResCost( WCGBattleTeam _team , List<WCGActorCost> _actorCostList )
    {
        WCGActorCost _cost = null;
        int _setIndex = 0;
        for( int i = 0 ; i < _actorCostList.Count ; i++ )
        {
            if( i >= _m_lBattleResList.Count )
            {
                break;
            }
            _cost = _actorCostList[i];
            if( _cost == null )
            {
                continue;
            }
            tempResUIItem  = _m_lBattleResList[i];
            tempResUIItem .showWnd();
            tempResUIItem .setBattleResItem( _cost.cost_resource_type, _cost.produce_cost / 100, string.Empty );
            tempResUIItem .refreshTextColor(  _team.ResourceMgr.OperationEnough( _cost.cost_resource_type, _cost.produce_cost ) );
            _setIndex ++;
        }

        for( int i = _setIndex ; i < _m_lBattleResList.Count ; i++ )
        {
            tempResUIItem  = _m_lBattleResList[ i ];
            if( tempResUIItem  == null )
            {
                continue;
            }
            tempResUIItem .hideWnd();
        }
    }

    private void _onClickOperationButton(GameObject _go)
    {
        if (_m_dClickItem != null)
        {
            _m_dClickItem(this);
        }
    }

    private void _onLongPressSelectButton()
    {
        if (longPressDelegate != null)
        {
            longPressDelegate(this);
        }
    }

    private void _onPressButton(bool _isDown, UnityEngine.EventSystems.PointerEventData _pointerEventData)
    {
        if (_m_dPressItemAction != null)
        {
            _m_dPressItemAction(_isDown, _pointerEventData);
        }
    }

    /// <summary>
    /// Grays, or restores the color of, each image in grayImgList.
    /// </summary>
    protected void _setItemGray( bool _gray )
	{
		if ( _gray )
		{
			for( int i = 0 ; i < wnd.grayImgList.Count ; i++ )
			{
				WCGGameCommonInfo.grayImage( wnd.grayImgList[ i ] );
			}
		}
		else
		{
			for( int i = 0 ; i < wnd.grayImgList.Count ; i++ )
			{
				WCGGameCommonInfo.disgrayImage( wnd.grayImgList[ i ] );
			}
		}
	}
}
