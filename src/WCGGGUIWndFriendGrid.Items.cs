/*
 * Wraps the friend-related list rows (friend, friend application and recommendation) around their
 * Unity view objects. It fills each row's icon and grade displays from player data, and turns
 * button clicks into public callbacks. The generic base builds optional player-icon and grade-icon
 * child windows at init, resets and discards them with the row, and fills both from one info
 * object in setPlayerInfo. Application and recommendation rows derive from that base, store their
 * data and call setPlayerInfo. The friend row instead embeds a WCGGGUIWndFriendBase and adds state
 * text, state colours and a delete button shown only in edit mode. Every row passes itself to its
 * callbacks and clears them on discard.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 非基础_好友ITEM窗口
/// </summary>
public class _ATWCGGGUIWndFriendItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoFriendBaseItem {
    /// <summary>
    /// Built in _onWndInitDone only when the view has a monoPlayerIcon, so it can stay null, and
    /// every use checks for null first.
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeIcon;

    public _ATWCGGGUIWndFriendItem(T _wnd) : base(_wnd) { }

	/// <summary>
	/// 当显示窗口时调用的回调
	/// </summary>
	protected override void _onShowWnd()
	{
	}

    /// <summary>
    /// 当窗口闭时调用的回调
    /// </summary>
    protected override void _onHideWnd()
    {
    }

	/// <summary>
	/// 当重置窗口时调用的回调
	/// </summary>
    protected override void _onReset() {
        // A reset is passed down to the child windows so that a reused row clears its icon and
        // grade display too.
        if( _m_wPlayerIcon != null ) {
            _m_wPlayerIcon.resetWnd();
        }
        if( _m_wGradeIcon != null ) {
            _m_wGradeIcon.resetWnd();
        }
    }

	/// <summary>
	/// 当销毁窗口时调用的回调
	/// </summary>
	protected override void _onDiscard()
	{
		// Each child is discarded and then set to null, so a later reset or setPlayerInfo skips
		// the released children instead of using them.
		if( _m_wPlayerIcon != null ) {
			_m_wPlayerIcon.discard();
		}
		_m_wPlayerIcon = null;

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
	}

	/// <summary>
	/// 当窗口初始化完毕时调用的回调
	/// </summary>
    protected override void _onWndInitDone() {
        // Without a view, neither child is built, and setPlayerInfo then changes nothing.
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoPlayerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }
        if (null != wnd.monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }
    }

    /// <summary>
    /// _data is dereferenced without a null check whenever either child exists, so callers must
    /// pass a non-null info. The uid text is built from the "#*uid" language entry with uId as its
    /// argument, not shown as a raw number.
    /// </summary>
    public void setPlayerInfo(WCGFriendBaseInfo _data)
    {
        if(_m_wPlayerIcon != null) {
            _m_wPlayerIcon.setPlayerInfo(_data.icon, _data.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid",_data.uId),_data.iconBgk);
        }
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades(_data.gradeId, _data.starHoner, _data.legeondScore);
        }
    }

    /// <summary>
    /// 播放玩家删除动画
    /// </summary>
    public void playerDelectAnim( System.Action _doneDelegate) {
        // wnd is used without a null check here. With an animation, the animation is played and
        // the done callback is added to ALMonoTaskMgr as a task together with wnd.animTime.
        // Without an animation, the callback runs at once, so callers get their callback in both
        // cases.
        if (wnd.anim != null) {
            wnd.anim.Play();
            if(_doneDelegate != null)
            {
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), wnd.animTime);
            }
        } else {
            if(_doneDelegate != null)
            {
                _doneDelegate();
            }
        }
    }
}

/// <summary>
/// 基础_好友BASE窗口
/// </summary>
public  class WCGGGUIWndFriendBase : _ATWCGGGUIWndFriendItem<WCGGGUIMonoFriendBaseItem>  {
   
    /// <summary>
    /// A concrete closed type over the shared row base, so that WCGGGUIWndFriendItem can embed the
    /// icon and grade display as one child window.
    /// </summary>
    public WCGGGUIWndFriendBase(WCGGGUIMonoFriendBaseItem _wnd) : base (_wnd) {
    }
}

/// <summary>
/// 非基础_好友ITEM窗口
/// </summary>
public class WCGGGUIWndFriendItem : _ATWCGGGUIWndToggleItem<WCGGGUIMonoFriendItem> {
    /// <summary>
    /// The last data accepted by setItem; it stays null until a setItem call with a view and
    /// non-null data.
    /// </summary>
    private LANRARIAFriendInfo _m_fiFriendInfo;
    /// <summary>
    /// Set to NONE at init; only EDIT makes the delete button visible.
    /// </summary>
    private EWCGFriendGUIOpMode _m_eOpMode;
    private WCGGGUIWndFriendBase _m_wFriendBase;

    /// <summary>
    /// Each callback receives this row. The owning grid subscribes with += and the row clears all
    /// three on discard.
    /// </summary>
    public System.Action<WCGGGUIWndFriendItem> clickDelect;
    public System.Action<WCGGGUIWndFriendItem> clickDetail;
    public System.Action<WCGGGUIWndFriendItem> clickSelectDelegate;

    public WCGGGUIWndFriendItem( WCGGGUIMonoFriendItem _wnd ) : base( _wnd ) {}

    public LANRARIAFriendInfo friendData {
        get{ return _m_fiFriendInfo;}
    }

    public EWCGFriendGUIOpMode opMode {
        get{ return _m_eOpMode;}
    }

    /// <summary>
    /// 当重置窗口时调用的回调
    /// </summary>
    protected override void _onReset()
    {
        // Only the embedded base window needs resetting; it in turn resets its icon and grade
        // children.
        if (_m_wFriendBase != null)
        {
            _m_wFriendBase.resetWnd();
        }
    }

    /// <summary>
    /// 当销毁窗口时调用的回调
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wFriendBase != null)
        {
            _m_wFriendBase.discard();
        }
        _m_wFriendBase = null;
        // Clearing the callbacks drops this row's references to the owner's handlers once the row
        // is discarded.
        clickDelect = null;
        clickDetail = null;
        clickSelectDelegate = null;
    }

    /// <summary>
    /// 当显示窗口时调用的回调
    /// </summary>
    protected override void _onShowWnd()
    {
        // Showing the row also shows the embedded base window, while hiding the row leaves it
        // untouched.
        if (_m_wFriendBase != null)
        {
            _m_wFriendBase.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 当窗口初始化完毕时调用的回调
    /// </summary>
    protected override void _onWndInitDone() {
        // The base toggle-item init runs before the buttons are bound and the mode is set.
        base._onWndInitDone();
        ALUGUICommon.combineBtnClick( wnd.btnDelect, _onClickDelect );
        ALUGUICommon.combineBtnClick( wnd.btnDetial, _onClickDetail );
        // Starting in NONE keeps the delete button hidden until setOpMode(EDIT) is called.
        _m_eOpMode = EWCGFriendGUIOpMode.NONE;
        if (wnd.monoFriendBase != null)
        {
            _m_wFriendBase = new WCGGGUIWndFriendBase(wnd.monoFriendBase);
        }
    }

    public void setItem( LANRARIAFriendInfo _data ) {
        // A missing view or null data leaves the previously stored data and display unchanged.
        if( wnd == null || _data == null ) {
            return;
        }
        _m_fiFriendInfo = _data;
        if(_m_wFriendBase != null)
        {
            _m_wFriendBase.setPlayerInfo(_data);
        }
        ALUGUICommon.setLabelTxt( wnd.txtPlayerState,_data.getStateMsg());
        // An online friend gets the colour the view maps to its userState; if the view returns no
        // entry, the label keeps its current colour. An offline friend always gets offlineColor.
        if( _data.isOnline ) {
            WCGPlayerStateColorCfg stateColor = wnd.getPlayerStateColor(_data.userState);
            if( stateColor != null ) {
                ALUGUICommon.setUIObjColor( wnd.txtPlayerState , stateColor.color );
            }
        } else {
            ALUGUICommon.setUIObjColor( wnd.txtPlayerState , wnd.offlineColor );
        }
        // The delete button's visibility is set again on every fill, so a reused row matches the
        // current mode.
        ALUGUICommon.setGameObjEnable( wnd.btnDelect , _m_eOpMode == EWCGFriendGUIOpMode.EDIT );
    }

    public void setOpMode( EWCGFriendGUIOpMode _opMode ) {
        // Calling with the current mode does nothing. Because init sets NONE, a first
        // setOpMode(NONE) leaves the button as setItem left it.
        if( _m_eOpMode == _opMode ) {
            return;
        }
        _m_eOpMode = _opMode;
        ALUGUICommon.setGameObjEnable( wnd.btnDelect , _m_eOpMode == EWCGFriendGUIOpMode.EDIT );
    }

    /* protected method --------------------------------------*/

    protected void _onClickDelect( GameObject _go ) {
        if( clickDelect != null ) {
            clickDelect( this );
        }
    }

    protected void _onClickDetail( GameObject _go ) {
        if( clickDetail != null ) {
            clickDetail( this );
        }
    }

    /// <summary>
    /// The toggle's select click is forwarded to the owner, which decides the selected state and
    /// calls setSelected.
    /// </summary>
    protected override void _onClickSelectButton( GameObject _go ) {
        if( clickSelectDelegate != null ) {
            clickSelectDelegate( this );
        }
    }
}

/// <summary>
/// 非基础_好友申请ITEM窗口
/// </summary>
public class WCGGGUIWndFriendAppItem : _ATWCGGGUIWndFriendItem<WCGGGUIMonoFriendAppItem>
{
    /// <summary>
    /// The application last passed to setItem; it is read back through appData in the click
    /// handlers.
    /// </summary>
    private LANRARIAFriendApp _m_faFriendApp;

    public System.Action<WCGGGUIWndFriendAppItem> clickRefuse;
    public System.Action<WCGGGUIWndFriendAppItem> clickDetail;
    public System.Action<WCGGGUIWndFriendAppItem> clickAgree;

    public WCGGGUIWndFriendAppItem(WCGGGUIMonoFriendAppItem _wnd) : base(_wnd) { }

    public LANRARIAFriendApp appData
    {
        get { return _m_faFriendApp; }
    }

    /// <summary>
    /// 当窗口初始化完毕时调用的回调
    /// </summary>
    protected override void _onWndInitDone()
    {
        // The base init builds the icon and grade children before the three buttons are bound.
        base._onWndInitDone();
        ALUGUICommon.combineBtnClick(wnd.btnRefuse, _onClickRefuse);
        ALUGUICommon.combineBtnClick(wnd.btnDetail, _onClickDetail);
        ALUGUICommon.combineBtnClick(wnd.btnAgres, _onClickAgree);
    }

    /// <summary>
    /// 当销毁窗口时调用的回调
    /// </summary>
    protected override void _onDiscard()
    {
        // The base discard releases the icon and grade children before this row's callbacks are
        // cleared.
        base._onDiscard();
        clickRefuse = null;
        clickDetail = null;
        clickAgree = null;
    }

    public void setItem(LANRARIAFriendApp _data)
    {
        // Null data is ignored, keeping the stored application and display unchanged.
        if (_data == null)
        {
            return;
        }
        _m_faFriendApp = _data;
        // The application is passed straight to setPlayerInfo as the base info type.
        setPlayerInfo(_data);
    }

    /* protected method --------------------------------------*/

    protected void _onClickRefuse(GameObject _go)
    {
        if (clickRefuse != null)
        {
            clickRefuse(this);
        }
    }

    protected void _onClickDetail(GameObject _go)
    {
        if (clickDetail != null)
        {
            clickDetail(this);
        }
    }

    protected void _onClickAgree(GameObject _go)
    {
        if (clickAgree != null)
        {
            clickAgree(this);
        }
    }
}


/// <summary>
/// 推荐_好友申请ITEM窗口
/// </summary>
public class WCGGGUIWndFriendRecommandItem : _ATWCGGGUIWndFriendItem<WCGGGUIMonoFriendRecommandItem>{
    /// <summary>
    /// The recommendation last passed to setItem. The grid finds rows by its uId when a
    /// recommendation is removed.
    /// </summary>
    private LANRARIARecommand _m_frRecommmand;

    public System.Action<WCGGGUIWndFriendRecommandItem> clickDelect;
    public System.Action<WCGGGUIWndFriendRecommandItem> clickDetail;
    public System.Action<WCGGGUIWndFriendRecommandItem> clickApp;
    
    public WCGGGUIWndFriendRecommandItem(WCGGGUIMonoFriendRecommandItem _wnd) : base(_wnd) { }

    public LANRARIARecommand recommandData{
        get{ return _m_frRecommmand;}
    }
    
    /// <summary>
    /// 当窗口初始化完毕时调用的回调
    /// </summary>
    protected override void _onWndInitDone() {
        // The base init builds the icon and grade children before the three buttons are bound.
        base._onWndInitDone();
        ALUGUICommon.combineBtnClick( wnd.btnDelect , _onClickDelect );
        ALUGUICommon.combineBtnClick( wnd.btnDetail , _onClickDetail );
        ALUGUICommon.combineBtnClick( wnd.btnApp , _onClickApp );
    }

    /// <summary>
    /// 当销毁窗口时调用的回调
    /// </summary>
    protected override void _onDiscard()
    {
        // The base discard releases the icon and grade children before this row's callbacks are
        // cleared.
        base._onDiscard();
        clickDelect = null;
        clickDetail = null;
        clickApp = null;
    }

    public void setItem(LANRARIARecommand _data)
    {
        // Null data is ignored, keeping the stored recommendation and display unchanged.
        if (_data == null)
        {
            return;
        }
        _m_frRecommmand = _data;
        setPlayerInfo(_data);
    }

    /* protected method --------------------------------------*/

    protected void _onClickDelect( GameObject _go ) {
        if( clickDelect != null ) {
            clickDelect( this );
        }
    }

    protected void _onClickDetail( GameObject _go ) {
        if( clickDetail != null ) {
            clickDetail( this );
        }
    }

    /// <summary>
    /// Raises clickApp with this row, and the grid turns it into an add-friend request.
    /// </summary>
    protected void _onClickApp( GameObject _go ) {
        if( clickApp != null ) {
            clickApp( this );
        }
    }
}
