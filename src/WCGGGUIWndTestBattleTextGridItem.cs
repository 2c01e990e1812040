/*
 * Represents one row of a test battle text list; its only work is writing a string into the row's
 * label, and its lifecycle hooks do nothing.
 */
using UnityEngine;

using GarvaFen;

using EWCGUIWndLayer = GarvaFen.EALUIWndLayer;


public class WCGGGUIWndTestBattleTextGridItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoTestBattleTextGridItem> {
	public WCGGGUIWndTestBattleTextGridItem( WCGGGUIMonoTestBattleTextGridItem _wnd ) :
		base( _wnd ){
	}
	
	protected override void _onDiscard(){
	}
	
	protected override void _onHideWnd(){
	}
	
	protected override void _onReset(){
	}
	
	protected override void _onShowWnd(){
	}

	protected override void _onWndInitDone(){
	}

	public void SetTestBattleTextGridItem( string _txt ){
		// A row without a mono is left untouched.
		if( null == wnd ){
			return;
		}

		ALUGUICommon.setLabelTxt(wnd.txt,_txt);
	}
}
