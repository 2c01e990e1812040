/*
 * Test-battle toggle that replaces the base click handling. A click passes this toggle's fixed
 * type to onClickToggle instead of calling the base clickDelegate.
 */
using UnityEngine;

public class WCGGGUIWndTestBattleToggle : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle> {

	private EWCGTestBattleToggle _m_eToggleType;

	public System.Action<EWCGTestBattleToggle> onClickToggle;

	public WCGGGUIWndTestBattleToggle(WCGGGUIMonoCommonToggle _wnd, EWCGTestBattleToggle _toggleType) : base(_wnd) {
		_m_eToggleType = _toggleType;
	}

	public EWCGTestBattleToggle toggleType {
		get {
			return _m_eToggleType;
		}
	}

	protected override void _onDiscard ()
	{
		// Base discard still releases the red tip and the base delegate.
		base._onDiscard ();
		onClickToggle = null;
	}
	protected override void _onClickSelectButton(GameObject _go) {
		if (null != onClickToggle) {
			onClickToggle.Invoke(_m_eToggleType);
		}
	}

}
