//------------------------------------------------------------------------------
//	此代码标记为自动生成，重新生成此代码将丢失对此文件的手动更改。
//	生成时间 : 2015/2/11 17:27:55
//------------------------------------------------------------------------------

using UnityEngine;


#region NewPVEChapterPage
/// <summary>
/// Chapter page window that owns a level grid and a background texture and fills both from a
/// chapter info in init. While the page is shown, it forwards level state changes from the PVE info
/// manager to the grid.
/// </summary>
public class WCGGGUIWndNewPVEChapterPage : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVEChapterPage>
{

	#region field define
	private WCGPVEChapterInfo							_m_cChapterInfo;	
	private WCGGGUIWndNewPVEChapterPageGrid				_m_wLevelGrid;
	private WCGGuiWndTexture							_m_wChapterBg;
	#endregion

	#region construction
	public WCGGGUIWndNewPVEChapterPage( WCGGGUIMonoNewPVEChapterPage _wnd) : base( _wnd ) {

	}
	#endregion

	#region  property
	public WCGPVEChapterInfo chapterInfo
	{
		get
		{
			return _m_cChapterInfo;
		}
	}

	#endregion

	#region override

	/// <summary>
	/// 销毁
	/// </summary>
	protected override void _onDiscard () {
		// 销毁所有的wnd
		if (_m_wLevelGrid != null)
		{
			_m_wLevelGrid.discard();
		}
		_m_wLevelGrid = null;

		if (_m_wChapterBg != null)
		{
			_m_wChapterBg.discard();
		}
		_m_wChapterBg = null;

		_m_cChapterInfo = null;
	}

	/// <summary>
	/// 隐藏子wnd
	/// </summary>
	protected override void _onHideWnd () {

		WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg -= _onLevelStateChged;	
	}
	
	/// <summary>
	/// 重置
	/// </summary>
	protected override void _onReset () {	

		// Reset releases only the loaded texture and keeps the wrapper, so a later init can set a
		// new background.
		if (_m_wChapterBg != null)
			_m_wChapterBg.discardTexture();
	}
	
	/// <summary>
	/// 显示子wnd
	/// </summary>
	protected override void _onShowWnd () {

		// The handler is added on show and removed in _onHideWnd, so a hidden page does not
		// refresh its grid. These two must stay paired, or the handler would be added more than
		// once.
		WCGSingleton<WCGPVEInfoMgr>.instance.onPveLevelStateChg += _onLevelStateChged;
	}

	/// <summary>
	/// Wnd的初始化                                                                   
	/// </summary>
	protected override void _onWndInitDone () {

		if (wnd == null) return;

		if(wnd.levelsGrid != null)
		{
			// Child wrappers exist only when the mono exposes their parts. Every later use checks
			// them for null.
			_m_wLevelGrid = new WCGGGUIWndNewPVEChapterPageGrid(wnd.levelsGrid);
		}

		if(wnd.chapterBg != null)
			_m_wChapterBg = new WCGGuiWndTexture(wnd.chapterBg);
	}

	#endregion


	#region action delegate

	private void _onLevelStateChged(System.Int64 _levelId)
	{
		if (_m_wLevelGrid != null)
		{
			_m_wLevelGrid.updateLevelState(_levelId);
		}
	}

	#endregion

	
	#region actions
	
	public void init(WCGPVEChapterInfo _chapterInfo)
	{
		// A null chapter leaves the previous chapter info and the shown content untouched.
		if (_chapterInfo == null)return;

		_m_cChapterInfo = _chapterInfo;

		if (_m_wChapterBg != null)
		{
			_m_wChapterBg.setTexture(_chapterInfo.chapterBg);
		}

		if (_m_wLevelGrid != null)
		{
			_m_wLevelGrid.init(_chapterInfo);
		}
	}

	/// <summary>
	/// Finds the level item through the grid by level id. If one is found, the base-class
	/// _structureRect builds the rect and its result is returned. Otherwise _rect is an empty Rect
	/// and the method returns false.
	/// </summary>
	public bool getUIRectWithActorID(long _levelId, out Rect _rect)
	{
		WCGGGUIWndNewPVEChapterPageLevel _levelWnd = null;
		if (_m_wLevelGrid != null)
		{
			_levelWnd = _m_wLevelGrid.getLevelWnd(_levelId);
		}

		if(_levelWnd != null)
		{
			return _structureRect(_levelWnd,out _rect);
		}

		_rect = new Rect();
		return false;
	}

	/// <summary>
	/// The grid runs its click path for the matching item, so this also opens the level details,
	/// not just the highlight.
	/// </summary>
	public void selectLevel(WCGPVELevelInfo _level)
	{
		if (_m_wLevelGrid != null)
		{
			_m_wLevelGrid.setSelectLevel(_level);
		}
	}
	#endregion
}
#endregion
