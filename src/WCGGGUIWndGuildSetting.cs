/*
 * Runs the guild settings window, which shows the current guild's name, manifesto, icons, join
 * limit and join condition. It also offers actions to rename, change icons or manifesto, disband,
 * leave, or step the join rules. Showing the window registers six guild-change message handlers
 * and does a full refresh. Later server updates then rewrite only the part that changed, and
 * hiding unregisters the handlers and closes any open child dialog. Child wrappers are built in
 * _onWndInitDone only for mono parts that exist, so every later use null-checks them; _onReset
 * releases textures and resets dialogs, and _onDiscard disposes and nulls them.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndGuildSetting : _AWCGGGUIBasicWnd<WCGGGUIMonoGuildSetting> {
	/// <summary>
	/// Created eagerly; the instance getter builds a new one only if this has been set to null.
	/// </summary>
	private static WCGGGUIWndGuildSetting   _g_instance     = new WCGGGUIWndGuildSetting() ;
	
	/// <summary>
	/// Guild icon and national icon wrappers, plus four edit dialogs; each stays null when its mono
	/// part is absent from the window asset.
	/// </summary>
	private WCGGuiWndTexture                _m_wGuildIconWnd     = null ;
	private WCGGuiWndSprite                 _m_wNationalIconWnd  = null ;
	private WCGGGUIWndChangeGuildName       _m_wChangeNameWnd    = null ;
	private WCGGGUIWndChangeGuildIcon       _m_wChangeIconWnd    = null ;
	private WCGGGUIWndChangeGuildNationalIcon _m_wChangeNationalWnd = null ;
	private WCGGGUIWndChangeGuildManifesto  _m_wChangeManifestoWnd   = null ;
	
	public    WCGGGUIWndGuildSetting () : base ( EALUIWndLayer.NORMAL ) {}
	
	public static WCGGGUIWndGuildSetting instance {
		get {
			if ( null == _g_instance ) {
				_g_instance = new WCGGGUIWndGuildSetting () ;
			}
			return _g_instance ;
		}
	}
	
	protected override string           _monoAssetPath	{
		get {
			return ( WCGGGUIMonoGuildSetting.assetPath ) ;
		}
	}
	protected override string           _monoObjName	{
		get {
			return ( WCGGGUIMonoGuildSetting.objName ) ;
		}
	}
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	protected override void             _onShowWnd      () {
		// Each registration here must be matched by an UnregisterMsg with the same type and
		// handler in _onHideWnd, so handlers are live only while the window is shown.
		WinMsg.RegisterMsg ( WinMsgType.ON_GUILD_NAME_CHANGE , _onGuildNameChange ) ;
		WinMsg.RegisterMsg ( WinMsgType.ON_GUILD_ICON_CHANGE , _onGuildIconChange ) ;
		WinMsg.RegisterMsg ( WinMsgType.ON_GUILD_NATIONAL_ICON_CHANGE , _onGuildNationalIconChange ) ;
		WinMsg.RegisterMsg ( WinMsgType.on_GUILD_MANIFESTO_CHANGE , _onGuildManifestoChange ) ;
		WinMsg.RegisterMsg ( WinMsgType.ON_GUILD_JOIN_LIMIT_CHANGE , _onGuildJoinLimitChange ) ;
		WinMsg.RegisterMsg ( WinMsgType.ON_GUILD_JOIN_CONDITION_CHANGE , _onGuildJoinConditionChange ) ;
		
		// Runs after registration, so a change message arriving after this point still updates the
		// freshly filled labels.
		refreshWidnow () ;
	}
	protected override void             _onHideWnd      () {
		WinMsg.UnregisterMsg ( WinMsgType.ON_GUILD_NAME_CHANGE , _onGuildNameChange ) ;
		WinMsg.UnregisterMsg ( WinMsgType.ON_GUILD_ICON_CHANGE , _onGuildIconChange ) ;
		WinMsg.UnregisterMsg ( WinMsgType.ON_GUILD_NATIONAL_ICON_CHANGE , _onGuildNationalIconChange ) ;
		WinMsg.UnregisterMsg ( WinMsgType.on_GUILD_MANIFESTO_CHANGE , _onGuildManifestoChange ) ;
		WinMsg.UnregisterMsg ( WinMsgType.ON_GUILD_JOIN_LIMIT_CHANGE , _onGuildJoinLimitChange ) ;
		WinMsg.UnregisterMsg ( WinMsgType.ON_GUILD_JOIN_CONDITION_CHANGE , _onGuildJoinConditionChange ) ;
		
		// Closes any edit dialog left open so it does not stay on screen after its parent is
		// hidden.
		if ( null != _m_wChangeNameWnd ) {
			_m_wChangeNameWnd.hideWnd () ;
		}
		if ( null != _m_wChangeIconWnd ) {
			_m_wChangeIconWnd.hideWnd () ;
		}
		if ( null != _m_wChangeNationalWnd ) {
			_m_wChangeNationalWnd.hideWnd () ;
		}
		if ( null != _m_wChangeManifestoWnd ) {
			_m_wChangeManifestoWnd.hideWnd () ;
		}
	}
	protected override void             _onReset        () {
		// Reset only drops the icon textures and resets the dialogs; the wrappers survive, unlike
		// in _onDiscard.
		if ( null != _m_wGuildIconWnd ) {
			_m_wGuildIconWnd.discardTexture () ;
		}
		if ( null != _m_wNationalIconWnd ) {
			_m_wNationalIconWnd.discardTexture () ;
		}
		if ( null != _m_wChangeNameWnd ) {
			_m_wChangeNameWnd.resetWnd () ;
		}
		if ( null != _m_wChangeIconWnd ) {
			_m_wChangeIconWnd.resetWnd () ;
		}
		if ( null != _m_wChangeNationalWnd ) {
			_m_wChangeNationalWnd.resetWnd () ;
		}
		if ( null != _m_wChangeManifestoWnd ) {
			_m_wChangeManifestoWnd.resetWnd () ;
		}
	}
	protected override void             _onDiscard      () {
		if ( null != _m_wGuildIconWnd ) {
			_m_wGuildIconWnd.discard () ;
		}
		// Nulling after discard turns the show/hide dialog methods and the refresh paths into
		// no-ops until _onWndInitDone builds new wrappers.
		_m_wGuildIconWnd = null ;
		if ( null != _m_wNationalIconWnd ) {
			_m_wNationalIconWnd.discard () ;
		}
		_m_wNationalIconWnd = null ;
		if ( null != _m_wChangeNameWnd ) {
			_m_wChangeNameWnd.discard () ;
		}
		_m_wChangeNameWnd = null ;
		if ( null != _m_wChangeIconWnd ) {
			_m_wChangeIconWnd.discard () ;
		}
		_m_wChangeIconWnd = null ;
		if ( null != _m_wChangeNationalWnd ) {
			_m_wChangeNationalWnd.discard () ;
		}
		_m_wChangeNationalWnd = null ;
		if ( null != _m_wChangeManifestoWnd ) {
			_m_wChangeManifestoWnd.discard () ;
		}
		_m_wChangeManifestoWnd = null ;
	}
	
	protected override void             _onWndInitDone  () {
		// Without the mono object nothing is wrapped or bound, and all wrapper fields stay null.
		if ( null == wnd ) {
			return ;
		}
		
		if ( null != wnd.icon ) {
			_m_wGuildIconWnd = new WCGGuiWndTexture ( wnd.icon ) ;
		}
		if ( null != wnd.nationalIcon ) {
			_m_wNationalIconWnd = new WCGGuiWndSprite ( wnd.nationalIcon ) ;
		}
		if ( null != wnd.monoChangeName ) {
			_m_wChangeNameWnd = new WCGGGUIWndChangeGuildName ( wnd.monoChangeName ) ;
		}
		if ( null != wnd.monoChangeIcon ) {
			_m_wChangeIconWnd = new WCGGGUIWndChangeGuildIcon ( wnd.monoChangeIcon ) ;
		}
		if ( null != wnd.monoChangeNational ) {
			_m_wChangeNationalWnd = new WCGGGUIWndChangeGuildNationalIcon ( wnd.monoChangeNational ) ;
		}
		if ( null != wnd.monoChangeManifesto ) {
			_m_wChangeManifestoWnd = new WCGGGUIWndChangeGuildManifesto ( wnd.monoChangeManifesto ) ;
		}
		
		// The close and quit buttons share one handler, and both roll back the UI queue as Esc
		// would.
		ALUGUICommon.combineBtnClick ( wnd.btnClose , _onClickCloseButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnQuit , _onClickCloseButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnChangeName , _onClickChangeNameButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnChangeIcon , _onClickChangeIconButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnChangeNationalIcon , _onClickChangeNationalIconButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnChangeManifesto , _onClickChangeManifestoButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnDismiss , _onClickDismissButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnQuitGuild , _onClickLeaveGuildButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnLastLimit , _onClickLastLimitButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnNextLimit , _onClickNextLimitButton ) ;
		ALUGUICommon.combineBtnClick ( wnd.btnLastCondition , _onClickLastConditionButton ) ;
		// The next-condition button is bound to _onClickNowConditionButton, which requests the
		// next join condition.
		ALUGUICommon.combineBtnClick ( wnd.btnNextCondition , _onClickNowConditionButton ) ;
	}
	
	
	/// <summary>
	/// Fills every section from WCGGuildMgr's current guild; with no guild it returns at once and
	/// leaves whatever the labels showed before.
	/// </summary>
	public void refreshWidnow () {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		ALUGUICommon.setLabelTxt ( wnd.txtName , tmpGuildInfo.name ) ;
		ALUGUICommon.setLabelTxt ( wnd.txtManifesto , tmpGuildInfo.manifesto ) ;
		
		if ( null != _m_wGuildIconWnd ) {
			// showWnd comes before setTexture, so the icon widget is visible when the new texture
			// is applied.
			_m_wGuildIconWnd.showWnd () ;
			_m_wGuildIconWnd.setTexture ( tmpGuildInfo.icon ) ;
		}
		if ( null != _m_wNationalIconWnd ) {
			_m_wNationalIconWnd.showWnd () ;
			_m_wNationalIconWnd.setTexture ( tmpGuildInfo.nationalIcon ) ;
		}
		
		ALUGUICommon.setLabelTxt ( wnd.txtJoinLimit , tmpGuildInfo.joinLimitDesc ) ;
		ALUGUICommon.setLabelTxt ( wnd.txtJoinCondition , tmpGuildInfo.joinGradeDesc ) ;
		
		// Re-enables the four arrow buttons, undoing any disable left by a limit click whose reply
		// has not yet come back.
		ALUGUICommon.setButtonEnable ( wnd.btnLastLimit , true ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnNextLimit , true ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnLastCondition , true ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnNextCondition , true ) ;
		
		
		// Both calls get the same post, so a master sees only master parts and a member only
		// member parts. A post that is neither hides both sets.
		_showMasterCanSee ( tmpGuildInfo.guildPost ) ;
		_showMemberCanSee ( tmpGuildInfo.guildPost ) ;
	}
	
	/// <summary>
	/// These show and hide methods act only when the matching dialog wrapper was created.
	/// </summary>
	public void showGuildChangeNameWnd () {
		if ( null != _m_wChangeNameWnd ) {
			_m_wChangeNameWnd.showWnd () ;
		}
	}
	public void hideGuildChangeNameWnd () {
		if ( null != _m_wChangeNameWnd ) {
			_m_wChangeNameWnd.hideWnd () ;
		}
	}
	
	public void showGuildChangeIconWnd () {
		if ( null != _m_wChangeIconWnd ) {
			_m_wChangeIconWnd.showWnd () ;
		}
	}
	public void hideGuildChangeIconWnd () {
		if ( null != _m_wChangeIconWnd ) {
			_m_wChangeIconWnd.hideWnd () ;
		}
	}
	
	public void showGuildChangeNationalIconWnd () {
		if ( null != _m_wChangeNationalWnd ) {
			_m_wChangeNationalWnd.showWnd () ;
		}
	}
	public void hideGuildChangeNationalIconWnd () {
		if ( null != _m_wChangeNationalWnd ) {
			_m_wChangeNationalWnd.hideWnd () ;
		}
	}
	
	public void showGuildChangeManifestoWnd () {
		if ( null != _m_wChangeManifestoWnd ) {
			_m_wChangeManifestoWnd.showWnd () ;
		}
	}
	public void hideGuildChangeManifestoWnd () {
		if ( null != _m_wChangeManifestoWnd ) {
			_m_wChangeManifestoWnd.hideWnd () ;
		}
	}
	
	
	/// <summary>
	/// 团长 可见 
	/// </summary>
	private void _showMasterCanSee ( EWCGGuildPost _guildPost ) {
		// A null list means the window has no master-only parts; null entries inside the list are
		// skipped.
		if ( null == wnd.masterCanSee ) {
			return ;
		}
		
		GameObject      tmpGameObj = null ;
		for ( int i = 0 ; i < wnd.masterCanSee.Count ; i ++ ) {
			tmpGameObj = wnd.masterCanSee [ i ] ;
			if ( null == tmpGameObj ) {
				continue ;
			}
			
			// Active only when the post is MASTER, so every other post hides these objects.
			ALUGUICommon.setGameObjEnable ( tmpGameObj , ( EWCGGuildPost.MASTER == _guildPost ) ) ;
		}
	}
	/// <summary>
	/// 团员 可见 
	/// </summary>
	private void _showMemberCanSee ( EWCGGuildPost _guildPost ) {
		if ( null == wnd.memberCanSee ) {
			return ;
		}
		
		GameObject      tmpGameObj = null ;
		for ( int i = 0 ; i < wnd.memberCanSee.Count ; i ++ ) {
			tmpGameObj = wnd.memberCanSee [ i ] ;
			if ( null == tmpGameObj ) {
				continue ;
			}

			// Mirrors the master loop: active only when the post is MEMBER.
			ALUGUICommon.setGameObjEnable ( tmpGameObj , ( EWCGGuildPost.MEMBER == _guildPost ) ) ;
		}
	}
	
	//--------------------------------------------------------
	private void _onClickCloseButton ( GameObject _go ) {
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc () ;
	}
	private void _onClickChangeNameButton ( GameObject _go ) {
		// The edit buttons queue a node with WCGGUIQueueMgr instead of opening the dialog
		// directly.
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode ( new WCGGUIWndQueueGuildChangeNameNode () ) ;
	}
	private void _onClickChangeIconButton ( GameObject _go ) {
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode ( new WCGGUIWndQueueGuildChangeIconNode () ) ;
	}
	private void _onClickChangeNationalIconButton ( GameObject _go ) {
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode ( new WCGGUIWndQueueGuildChangeNationalNode () ) ;
	}
	private void _onClickChangeManifestoButton ( GameObject _go ) {
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode ( new WCGGUIWndQueueGuildChangeManifestoNode () ) ;
	}
	private void _onClickDismissButton ( GameObject _go ) {
		if ( !WCGSingleton<WCGGuildMgr>.instance.HasGuild () ) {
			return ;
		}
		// Only the guild master may disband; other posts get no response.
		if ( EWCGGuildPost.MASTER != WCGSingleton<WCGGuildMgr>.instance.guild.guildPost ) {
			return ;
		}
		
		// With other members still in the guild, only an error message is shown. Disbanding is
		// offered only when the master is the last member, e.g. a memberCount of 1.
		if ( WCGSingleton<WCGGuildMgr>.instance.guild.memberCount > 1 ) {
			WCGPMesMgr.instance.showOneBtnMes (
				  WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*guild_dismiss_err" ) 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm" ) 
				, null 
			) ;
		}
		else {
			// guild_join_cd is divided by 3600 for the message, e.g. 86400 gives 24.
			// reqDisbandGuild is passed in the position after the confirm label.
			WCGPMesMgr.instance.showTwoBtnMes (
				  WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm_master_dismiss_guild" 
				  	, WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_cd / 3600 ) 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*cancel" ) 
				, null 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm" ) 
				, WCGSingleton<WCGGuildMgr>.instance.reqDisbandGuild
			) ;
		}
	}
	private void _onClickLeaveGuildButton ( GameObject _go ) {
		if ( !WCGSingleton<WCGGuildMgr>.instance.HasGuild () ) {
			return ;
		}
		
		// A master is told they cannot leave, a member is asked to confirm leaving, and any other
		// post gets no message.
		if ( EWCGGuildPost.MASTER == WCGSingleton<WCGGuildMgr>.instance.guild.guildPost ) {
			WCGPMesMgr.instance.showOneBtnMes (
				  WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*guild_master_can_not_leave" ) 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm" ) 
				, null 
			) ;
		}
		else if ( EWCGGuildPost.MEMBER == WCGSingleton<WCGGuildMgr>.instance.guild.guildPost ) {
			// Uses the same guild_join_cd / 3600 value as the disband message; reqLeaveGuild goes
			// with the confirm label.
			WCGPMesMgr.instance.showTwoBtnMes (
				  WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm_member_leave_guild"
				  	, WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_cd / 3600 ) 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*cancel" ) 
				, null 
				, WCGSingleton<WCGTextTranslate>.instance.getLanguage ( "#*confirm" ) 
				, WCGSingleton<WCGGuildMgr>.instance.reqLeaveGuild
			) ;
		}
	}
	private void _onClickLastLimitButton ( GameObject _go ) {
		// The requested value is cast to int. The button is then disabled until a
		// ON_GUILD_JOIN_LIMIT_CHANGE message or refreshWidnow enables it again.
		WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildJoinLimit ( (int)WCGSingleton<WCGGuildMgr>.instance.guild.getLastJoinLimit () ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnLastLimit , false ) ;
	}
	private void _onClickNextLimitButton ( GameObject _go ) {
		WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildJoinLimit ( (int)WCGSingleton<WCGGuildMgr>.instance.guild.getNextJoinLimit () ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnNextLimit , false ) ;
	}
	private void _onClickLastConditionButton ( GameObject _go ) {
		// When there is no previous condition grade, id 0 is sent. The condition buttons are not
		// disabled while a request is pending.
		long            tmpGradeID = ( WCGSingleton<WCGGuildMgr>.instance.guild.getLastJoinCondition () !=  null ? 
			WCGSingleton<WCGGuildMgr>.instance.guild.getLastJoinCondition ().id : 0 ) ;
		WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildJoinGrades ( tmpGradeID ) ;
	}
	private void _onClickNowConditionButton ( GameObject _go ) {
		// Same as the previous-condition handler but steps forward; a null next grade sends 0.
		long            tmpGradeID = ( WCGSingleton<WCGGuildMgr>.instance.guild.getNextJoinCondition () !=  null ? 
			WCGSingleton<WCGGuildMgr>.instance.guild.getNextJoinCondition ().id : 0 ) ;
		WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildJoinGrades ( tmpGradeID ) ;
	}

	//--------------------------------------------------------
	private void _onGuildNameChange ( params object [] _objs ) {
		// Each change handler re-reads the guild from WCGGuildMgr, ignores the message arguments
		// and updates only its own section.
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		ALUGUICommon.setLabelTxt ( wnd.txtName , tmpGuildInfo.name ) ;
	}
	private void _onGuildIconChange ( params object [] _objs ) {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		if ( null != _m_wGuildIconWnd ) {
			_m_wGuildIconWnd.showWnd () ;
			_m_wGuildIconWnd.setTexture ( tmpGuildInfo.icon ) ;
		}
	}
	private void _onGuildNationalIconChange ( params object [] _objs ) {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		if ( null != _m_wNationalIconWnd ) {
			_m_wNationalIconWnd.showWnd () ;
			_m_wNationalIconWnd.setTexture ( tmpGuildInfo.nationalIcon ) ;
		}
	}
	
	private void _onGuildManifestoChange ( params object [] _objs ) {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		ALUGUICommon.setLabelTxt ( wnd.txtManifesto , tmpGuildInfo.manifesto ) ;
	}
	
	private void _onGuildJoinLimitChange ( params object [] _objs ) {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		
		ALUGUICommon.setLabelTxt ( wnd.txtJoinLimit , tmpGuildInfo.joinLimitDesc ) ;
		// Re-enables both limit arrows that were disabled by _onClickLastLimitButton or
		// _onClickNextLimitButton.
		ALUGUICommon.setButtonEnable ( wnd.btnLastLimit , true ) ;
		ALUGUICommon.setButtonEnable ( wnd.btnNextLimit , true ) ;
	}
	private void _onGuildJoinConditionChange ( params object [] _objs ) {
		WCGGuildInfo    tmpGuildInfo = WCGSingleton<WCGGuildMgr>.instance.guild ;
		if ( null == tmpGuildInfo ) {
			return ;
		}
		// The label is left unchanged when the guild has no join condition grade.
		if ( tmpGuildInfo.joinConditionGrade != null ) {
			ALUGUICommon.setLabelTxt ( wnd.txtJoinCondition , tmpGuildInfo.joinGradeDesc ) ;
		}
	}
}
