/*
 * Base for a two-arrow selector that steps an index over 0.._m_iMaxIndex inclusive and wraps
 * around at both ends. Each change calls the virtual setSelectContent so that subclasses can
 * redraw. setSelectNumWnd sets the range and position together, while the index setter clamps into
 * the range.
 */
using UnityEngine;
using GarvaFen;

public class _ATWCGGGUIWndSwitchButton<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoSwitchButton {
	private         int     _m_iIndex       = 0 ;
    public          int     _m_iMaxIndex    = 0 ;
	
	public          _ATWCGGGUIWndSwitchButton ( T _wnd ) : base ( _wnd ) {}
	
	/// <summary>
	/// The equality check uses the raw value before clamping. With max 2 and index 2, setting 5
	/// clamps to 2 and redraws, while setting 2 does nothing.
	/// </summary>
	public int      index { get { return ( _m_iIndex ) ; } set {
		if ( _m_iIndex != value ) {
			_m_iIndex       = Mathf.Clamp ( value , 0 , _m_iMaxIndex ) ;
			setSelectContent () ;
		}
	} }
	
	protected override void     _onShowWnd      () {}
	protected override void     _onHideWnd      () {}
	protected override void     _onReset        () {}
	protected override void     _onDiscard      () {}
	
	protected override void     _onWndInitDone  () {
		if ( null == wnd ) {
			return ;
		}
		
		ALUGUICommon.combineBtnClick ( wnd.btnLeft , _onClickLeftButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnRight , _onClickRightButton ) ;
	}
    /// <summary>
    /// Assigns both values as given, without clamping, and always redraws; _curIndex should lie
    /// within 0.._maxIndex.
    /// </summary>
    public void	setSelectNumWnd( int _maxIndex, int _curIndex )
    {
        _m_iMaxIndex = _maxIndex;
        _m_iIndex = _curIndex;
		setSelectContent ();
    }
	
	//----------------------------------------------
	private void _onClickLeftButton ( GameObject _go ) {
        // Wraps around, e.g. with max 2, left from 0 goes to 2.
        if ( _m_iIndex == 0 ) {
			_m_iIndex	= _m_iMaxIndex ;
		}
        else
            _m_iIndex--;
		setSelectContent () ;
	}
	private void _onClickRightButton ( GameObject _go ) {
		// Right from max goes back to 0, e.g. with max 2, right steps 1 to 2 and then 2 to 0.
		if ( _m_iIndex == _m_iMaxIndex ) {
			_m_iIndex	= 0 ;
		}
		else
			_m_iIndex++ ;
		setSelectContent () ;
	}
	
	//-------------------------
	public virtual void setSelectContent () {}
}
