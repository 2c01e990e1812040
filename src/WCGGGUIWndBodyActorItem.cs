/*
 * Wraps an instantiated body-art prefab so loaders can parent, hide and discard it through the
 * shared sub-window base; it adds no state of its own.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBodyActorItem : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoBodyActorItem >
{
	public WCGGGUIWndBodyActorItem( WCGGGUIMonoBodyActorItem _wnd ) 
		:base( _wnd )
	{

	}

	protected override void _onShowWnd()
	{
		
	}
	
	protected override void _onHideWnd()
	{
		
	}
	
	protected override void _onReset()
	{
		
	}
	
	protected override void _onDiscard()
	{
	}
	
	protected override void _onWndInitDone()
	{
		if( null == wnd )
		{
			return;
		}
	}
}
