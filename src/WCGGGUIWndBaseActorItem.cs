/*
 * Base for grid items that show an actor card: the arms texture or skin icon, a quality frame,
 * resource costs, population cost and a home level badge. _onWndInitDone wraps whichever image
 * monos exist and builds one cost slot per non-null cost mono. The public setActorRef overloads
 * fill in missing pieces from the reference data and all end in _setActorRef. That method stores
 * the actor, level and skin and refreshes each part of the card. The subclass for plain
 * WCGGGUIMonoBaseActorItem adds a quality refresh to the texture step.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class _ATWCGGGUIWndBaseActorItem<T> : _AWCGGGUIBasicGridItemWnd<T> where T : WCGGGUIMonoBaseActorItem
{
    private WCGActorRefObj _m_actorRef = null;
    private WCGActorLevel _m_actorLvlRef = null;
    private WCGSkinRefObj _m_aSkinRef = null;

    protected WCGGuiWndTexture _m_wtTexArmsWnd = null;
    protected WCGGuiWndSprite _m_wtIconQuality = null;
    private WCGGuiWndSprite _m_wtHomeLv = null;

	public _ATWCGGGUIWndBaseActorItem( T _wnd ) 
		:base( _wnd )
	{
	}

    public WCGActorRefObj actorRef
    {
        get
        {
            return _m_actorRef;
        }
    }

    public WCGActorLevel actorLvlRef
    {
        get
        {
            return _m_actorLvlRef;
        }
    }

    /// <summary>
    /// Skin id, or 0 when no skin is set.
    /// </summary>
    public long skiID
    {
        get
        {
            return _m_aSkinRef == null ? 0 : _m_aSkinRef.id;
        }
    }
	
	protected override void _onShowWnd()
	{
		
	}
	
	protected override void _onHideWnd()
	{
		
	}
	
	/// <summary>
	/// Releases textures and clears the cached refs, so a later _setActorRef with the same values
	/// is not skipped.
	/// </summary>
	protected override void _onReset()
	{
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discardTexture();
        }

        if (_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discardTexture();
        }

        if (_m_wtIconQuality != null)
        {
            _m_wtIconQuality.discardTexture();
        }

        _m_actorRef = null;
        _m_actorLvlRef = null;
        _m_aSkinRef = null;
	}
	
	protected override void _onDiscard()
	{
		if( _m_wtTexArmsWnd != null )
		{
			_m_wtTexArmsWnd.discard();
		}
        _m_wtTexArmsWnd = null;

        if (_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discard();
        }
        _m_wtHomeLv = null;

        if (_m_wtIconQuality != null)
        {
            _m_wtIconQuality.discard();
        }
        _m_wtIconQuality = null;

        _m_actorRef = null;
        _m_actorLvlRef = null;
        _m_aSkinRef = null;
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}
		
		if( null != wnd.imgArms )
		{
			_m_wtTexArmsWnd = new WCGGuiWndTexture( wnd.imgArms );
		}

        if (null != wnd.imgHomeLv)
        {
            _m_wtHomeLv = new WCGGuiWndSprite(wnd.imgHomeLv);
        }

        if (null != wnd.imgQuality)
		{
			_m_wtIconQuality = new WCGGuiWndSprite( wnd.imgQuality );
		}

        resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
        if (null != wnd.costResList)
        {
            WCGGGUIMonoCommonBattleResItem _temp = null;
            for (int i = 0; i < wnd.costResList.Count; i++)
            {
                _temp = wnd.costResList[i];
                if (_temp == null)
                {
                    continue;
                }

                tempResUIItem = new WCGGGUIWndCommonBattleResItem(_temp);
                resCostUIItemList.Add(tempResUIItem);
            }
        }
	}
	
	public void setActorRef( WCGActorRefObj _actorRef , WCGActorLevel _actorLvlRef, WCGSkinRefObj _skinRef )
	{
		_setActorRef( _actorRef , _actorLvlRef, _skinRef );
	}

	/// <summary>
	/// Looks up the level entry by number. A null actor resets the window. An unknown level logs
	/// the actor id and level, then resets the window.
	/// </summary>
	public void setActorRef( WCGActorRefObj _actorRef , int _lvl )
	{
		if( _actorRef == null )
		{
			resetWnd();
			return;
		}
		WCGActorLevel _actorLevel = _actorRef.GetLevelInfo( _lvl );
		if(  _actorLevel== null )
		{
			Debug.LogError( "找不到id: [" + _actorRef.id + "]对应等级[" + _lvl + "]的WCGActorLevel" );
			resetWnd();
			return;
		}
		_setActorRef( _actorRef , _actorLevel, null );
	}
	
	public void setActorRef( WCGActorRefObj _actorRef ,  WCGActorLevel _actorLvlRef )
	{
        _setActorRef(_actorRef, _actorLvlRef, null);
	}

    /// <summary>
    /// Finds the actor through the level's id; if that lookup returns null, _setActorRef resets the
    /// window.
    /// </summary>
    public void setActorRef(WCGActorLevel _actorLvlRef)
    {
        if (_actorLvlRef == null)
        {
            resetWnd();
            return;
        }

        WCGActorRefObj _actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorLvlRef.id);

        _setActorRef(_actorRef, _actorLvlRef, null);
    }

    /// <summary>
    /// Skips all work when the actor, level and skin are the same references as last time. A null
    /// actor or level resets the window instead of storing anything. Otherwise it refreshes the
    /// texture, quality, costs, population and home level, in that order.
    /// </summary>
    protected void _setActorRef(WCGActorRefObj _actorRef, WCGActorLevel _actorLvlRef, WCGSkinRefObj _skinRef = null)
    {
        if (_actorRef == _m_actorRef && _m_actorLvlRef == _actorLvlRef && _m_aSkinRef == _skinRef)
        {
            return;
        }

        if (_actorRef == null || _actorLvlRef == null)
        {
            resetWnd();
            return;
        }

        _m_actorLvlRef = _actorLvlRef;
        _m_actorRef = _actorRef;
        _m_aSkinRef = _skinRef;

        // 显示的卡片图片信息
        showArmsTexture(_actorRef, _skinRef);
        // 卡片星级
        _setQualityShow(_actorRef);

        // 消耗资源
        _refreshResCost(_m_actorLvlRef.produce_cost);

        // 人口信息
        ALUGUICommon.setGameObjEnable(wnd.humancost, _m_actorLvlRef.cost_population > 0);
        // The population label is set even when the group is hidden for a cost of zero or less.
        ALUGUICommon.setLabelTxt(wnd.txtHumancost, _m_actorLvlRef.cost_population);

        _refreshHomeLv();
    }

    /// <summary>
    /// A skin's texIcon takes precedence over the actor's own icon. Nothing is set when the texture
    /// mono was absent at init.
    /// </summary>
    protected virtual void showArmsTexture(WCGActorRefObj _actorRef, WCGSkinRefObj _skinRef)
	{
		if( _actorRef == null )
		{
			return;
		}
		if( _m_wtTexArmsWnd != null )
		{
            if (_skinRef != null)
            {

                _m_wtTexArmsWnd.setTexture(_skinRef.texIcon);
            }
            else
            {
                _m_wtTexArmsWnd.setTexture(_actorRef.icon);
            }
		}
	}

    protected void _setQualityShow(WCGActorRefObj _actorRef)
    {
        if (_actorRef == null)
        {
            return;
        }

        // Quality rows are keyed by the actor's quality cast to int. Heroes use icon_hero and
        // other actor types use icon. A missing row leaves the previous frame in place.
        WCGActorQualityRefObj _qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_actorRef.quality);
        if (_qualityRef != null && _m_wtIconQuality != null)
        {
            if (_actorRef.actor_type == EWCGActorType.HERO)
            {
                _m_wtIconQuality.setTexture(_qualityRef.icon_hero);
            }
            else
            {
                _m_wtIconQuality.setTexture(_qualityRef.icon);
            }
            
        }
    }

    /// <summary>
    /// A recommend_condition of 0 hides the badge; any other value shows it with the actor's
    /// blood_icon. Does nothing if the badge image or the actor is absent.
    /// </summary>
    public void _refreshHomeLv()
    {
        if (_m_wtHomeLv != null && _m_actorRef != null)
        {
            if ( _m_actorRef.recommend_condition == 0 )
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo, false);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo, true);
                _m_wtHomeLv.setTexture(_m_actorRef.blood_icon);
            }
        }
    }

    /// <summary>
    /// Same slot filling as the operation item, without the affordability color. Cost i goes to
    /// slot i, costs beyond the slot count are dropped, the remaining slots are hidden, and amounts
    /// show divided by 100.
    /// </summary>
    private void _refreshResCost(List<WCGActorCost> _actorCostList)
    {
        WCGActorCost _cost = null;
        int _setIndex = 0;
        for (int i = 0; i < _actorCostList.Count; i++)
        {
            if (i >= resCostUIItemList.Count)
            {
                break;
            }
            _cost = _actorCostList[i];
            if (_cost == null)
            {
                continue;
            }
            tempResUIItem = resCostUIItemList[i];
            tempResUIItem.showWnd();
            tempResUIItem.setBattleResItem(_cost.cost_resource_type, _cost.produce_cost / 100, string.Empty);
            _setIndex++;
        }

        for (int i = _setIndex; i < resCostUIItemList.Count; i++)
        {
            tempResUIItem = resCostUIItemList[i];
            if (tempResUIItem == null)
            {
                continue;
            }
            tempResUIItem.hideWnd();
        }
    }
    private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList = null;
    private WCGGGUIWndCommonBattleResItem tempResUIItem = null;
}


public class WCGGGUIWndBaseActorItem : _ATWCGGGUIWndBaseActorItem<WCGGGUIMonoBaseActorItem>
{
    public WCGGGUIWndBaseActorItem(WCGGGUIMonoBaseActorItem _wnd)
        : base(_wnd)
    {
    }

    /// <summary>
    /// Runs the base texture step, then sets the quality frame as well.
    /// </summary>
    protected override void showArmsTexture(WCGActorRefObj _actorRef, WCGSkinRefObj _skinRef)
    {
        base.showArmsTexture(_actorRef, _skinRef);
        _setQualityShow(_actorRef);
    }
}
