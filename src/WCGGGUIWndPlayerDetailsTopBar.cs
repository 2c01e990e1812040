/*
 * A top-bar sub-window that shows a player's details in one of four modes: the local player, a
 * friend, a guild member or any other player. The field _m_iOtherInfo selects the mode: null means
 * the local player, and each showXxxDetails method for another player sets it before filling the
 * labels. Self-update broadcasts are registered in _onShowWnd and removed in _onHideWnd, and their
 * handlers do nothing while another player is shown. Friend state comes from two places:
 * _querryRelation either shows "already friend" at once or sends reqIsApplying, and the friend
 * manager's queryIsApplyingDelegate later answers through _QueryRelationResult. That answer
 * switches the add, applied or already-friend button.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndPlayerDetailsTopBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsTopBar>
{
    public WCGGGUIWndPlayerDetailsTopBar( WCGGGUIMonoPlayerDetailsTopBar _wnd ) : base( _wnd )
    {
    }

    /// <summary>
    /// The player currently being viewed, or null when the bar shows the local player; the
    /// self-info handlers and several button actions test it.
    /// </summary>
    private OtherPlayerInfo _m_iOtherInfo;

    /// <summary>
    /// The child widgets are created in _onWndInitDone only when their mono part exists, so every
    /// later use checks them for null.
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerHead;
    private WCGGGUIWndGradeIcon _m_wCurGrade;
    private WCGGGUIWndGradeIcon _m_wMaxGrade;
    private WCGGGUIWndCommonSliderInfo _m_wPlayerExp;
    private WCGGGUIWndCommonSliderInfo _m_wWeeklyExp;
    private WCGGGUIWndCommonSliderInfo _m_wWeeklySilver;
    private WCGGGUIWndCommonSliderInfo _m_wWeeklyGuildExp;

    protected override void _onDiscard()
    {
        _m_iOtherInfo = null;

        if ( null != _m_wPlayerHead ) 
        {
            _m_wPlayerHead.discard();
        }
        if ( null != _m_wCurGrade ) 
        {
            _m_wCurGrade.discard();
        }
        if ( null != _m_wMaxGrade )
        {
            _m_wMaxGrade.discard();
        }

        if ( null != _m_wPlayerExp ) 
        {
            _m_wPlayerExp.discard();
        }
        if ( null != _m_wWeeklyExp ) 
        {
            _m_wWeeklyExp.discard();
        }
        if ( null != _m_wWeeklySilver )
        {
            _m_wWeeklySilver.discard();
        }
        if ( null != _m_wWeeklyGuildExp ) 
        {
            _m_wWeeklyGuildExp.discard();
        }
    }

    protected override void _onHideWnd()
    {
        // Clearing the viewed player on hide lets a later showSelfDetails pass the null check in
        // _setSelfInfo; otherwise its buttons and guild name would stay from the last other
        // player.
        _m_iOtherInfo = null;

        // These are the same message and handler pairs that _onShowWnd registers, so the bar stops
        // reacting to broadcasts while it is hidden.
        WinMsg.UnregisterMsg( WinMsgType.ON_PLAYER_PARAM_CHANGE, new BroadcastCallBack( _onSelfInfoChged ) );
        WinMsg.UnregisterMsg( WinMsgType.ON_PLAYER_NAME_CHANGE, new BroadcastCallBack( _onSelfInfoChged ) );
        WinMsg.UnregisterMsg( WinMsgType.ON_QUIT_GUILD, new BroadcastCallBack( _setSelfInfo ) );

        // Pairs with the += in _onShowWnd, so relation replies that arrive while the bar is hidden
        // are not applied to it.
        WCGSingleton<WCGFriendMgr>.instance.queryIsApplyingDelegate -= _QueryRelationResult;
    }

    /// <summary>
    /// Reset only resets the head and grade widgets; the slider widgets keep their values until the
    /// next fill.
    /// </summary>
    protected override void _onReset()
    {
        if ( null != _m_wPlayerHead )
        {
            _m_wPlayerHead.resetWnd();
        }
        if ( null != _m_wCurGrade )
        {
            _m_wCurGrade.resetWnd();
        }
        if ( null != _m_wMaxGrade )
        {
            _m_wMaxGrade.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg( WinMsgType.ON_PLAYER_PARAM_CHANGE, new BroadcastCallBack( _onSelfInfoChged ) );
        WinMsg.RegisterMsg( WinMsgType.ON_PLAYER_NAME_CHANGE, new BroadcastCallBack( _onSelfInfoChged ) );
        WinMsg.RegisterMsg( WinMsgType.ON_QUIT_GUILD, new BroadcastCallBack( _setSelfInfo ) );

        // Replies to reqIsApplying, sent from _querryRelation, come back through this delegate
        // into _QueryRelationResult.
        WCGSingleton<WCGFriendMgr>.instance.queryIsApplyingDelegate += _QueryRelationResult;
    }

    protected override void _onWndInitDone()
    {
        if ( null != wnd.playerHead ) 
        {
            _m_wPlayerHead = new WCGGGUIWndPlayerIcon( wnd.playerHead );
        }
        if ( null != wnd.curGradeMono ) 
        {
            _m_wCurGrade = new WCGGGUIWndGradeIcon( wnd.curGradeMono );
        }
        if ( null != wnd.maxGradeMono ) 
        {
            _m_wMaxGrade = new WCGGGUIWndGradeIcon( wnd.maxGradeMono );
        }

        if ( null != wnd.playerExpMono ) 
        {
            _m_wPlayerExp = new WCGGGUIWndCommonSliderInfo( wnd.playerExpMono );
        }
        if ( null != wnd.weeklyExpMono )
        {
            _m_wWeeklyExp = new WCGGGUIWndCommonSliderInfo( wnd.weeklyExpMono );
        }
        if ( null != wnd.weeklySilverMono ) 
        {
            _m_wWeeklySilver = new WCGGGUIWndCommonSliderInfo( wnd.weeklySilverMono );
        }
        if ( null != wnd.weeklyGuildExpMono ) 
        {
            _m_wWeeklyGuildExp = new WCGGGUIWndCommonSliderInfo( wnd.weeklyGuildExpMono );
        }

        // Each click handler re-checks guild post or the viewed player itself, because these
        // buttons sit inside mode groups that _hideAllBtns toggles.
        ALUGUICommon.combineBtnClick( wnd.changeNameBtn, _onChgNameBtnClick );
        ALUGUICommon.combineBtnClick( wnd.playerHeadBtn, _onChgHeadBtnClick );
        ALUGUICommon.combineBtnClick( wnd.quitGuildBtn, _quitGuild );
        ALUGUICommon.combineBtnClick( wnd.addFriendBtn, _addFriend );
        ALUGUICommon.combineBtnClick( wnd.kickGuildMemberBtn, _kickGuildMember );
        ALUGUICommon.combineBtnClick( wnd.setAsGuildMasterBtn, _setAsGuildMaster );
    }

    /// <summary>
    /// Fills the bar for the local player. The current experience comes from the resource manager's
    /// P_EXP value rather than from the player info object. _setSelfInfo only applies when
    /// _m_iOtherInfo is already null.
    /// </summary>
    public void showSelfDetails()
    {
        _setBaseInfo( WCGSingleton<WCGPlayerMgr>.instance.playerInfo );
        _setExpInfo( WCGSingleton<WCGPlayerMgr>.instance.playerInfo, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue( EWCGCurrency.P_EXP ) );
        _setSelfInfo();
    }

    /// <summary>
    /// The params signature lets this method also serve as the ON_QUIT_GUILD broadcast callback;
    /// its arguments are ignored, and it refreshes the self buttons and guild name after leaving a
    /// guild.
    /// </summary>
    private void _setSelfInfo( params object[] objs )
    {
        if ( null != _m_iOtherInfo )
        {
            return;
        }

        // Hides every mode group first, so only the self group stays visible.
        _hideAllBtns();

        ALUGUICommon.setGameObjEnable( wnd.seeSelfDetails, true );

        bool isHasGuild = WCGSingleton<WCGGuildMgr>.instance.HasGuild();
        // The quit button is only shown when the player is in a guild; otherwise the label falls
        // back to the translated "not joined" text.
        ALUGUICommon.setGameObjEnable( wnd.quitGuildBtn, isHasGuild );

        string guildName = isHasGuild ? WCGSingleton<WCGGuildMgr>.instance.guild.name : WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*not_join_guild" );
        ALUGUICommon.setLabelTxt( wnd.guildNameText, guildName );
    }

    private void _onChgNameBtnClick( GameObject _btn )
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIAddQueueChangePlayerNameNode() );
    }

    private void _onChgHeadBtnClick( GameObject _btn )
    {
        // A null icon list means there is nothing to choose from, so the head selection window is
        // not queued.
        if ( null == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.getAllPlayerIcon() )
        {
            return;
        }

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIWndQueueSelectHeadNode( EWCGHeadTab.CHANGE_HEAD ) );
    }

    /// <summary>
    /// Updates the head and name when the local player's params or name change. The new name is
    /// read from the first broadcast argument as a WCGPlayerInfo.
    /// </summary>
    private void _onSelfInfoChged( params object[] param )
    {
        if ( null != _m_iOtherInfo )
        {
            return;
        }

        if ( null != _m_wPlayerHead )
        {
            _m_wPlayerHead.setSelfHead();
        }

        WCGPlayerInfo info = param[ 0 ] as WCGPlayerInfo;
        ALUGUICommon.setLabelTxt( wnd.playerNameText, info.PlayerName );
    }

    /// <summary>
    /// Shows a friend's details. No relation query is sent here; the friend group and guild label
    /// are set by _setFriendInfo.
    /// </summary>
    public void showFriendDetails( OtherPlayerInfo _friendInfo )
    {
        if ( null == _friendInfo )
        {
            return;
        }

        // The viewed player is stored before rendering, so self-info broadcasts are ignored from
        // here on.
        _m_iOtherInfo = _friendInfo;
        _setExpInfo( _friendInfo, _friendInfo.playerExp );
        _setBaseInfo( _friendInfo );
        _setFriendInfo();
    }

    private void _setFriendInfo()
    {
        if ( null == _m_iOtherInfo )
        {
            return;
        }

        // An empty or null guild name shows the translated "not joined" text instead.
        string guildName = string.IsNullOrEmpty( _m_iOtherInfo.guildName ) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*not_join_guild" ) : _m_iOtherInfo.guildName;
        ALUGUICommon.setLabelTxt( wnd.guildNameText, guildName );

        _hideAllBtns();
        ALUGUICommon.setGameObjEnable( wnd.seeFriendDetails, true );
    }

    /// <summary>
    /// Shows a guild member's details, then _querryRelation sets the friend buttons for this
    /// member.
    /// </summary>
    public void showGuildMemberDetails( OtherPlayerInfo _memberInfo )
    {
        if ( null == _memberInfo )
        {
            return;
        }

        _m_iOtherInfo = _memberInfo;
        _setBaseInfo( _memberInfo );
        _setExpInfo( _memberInfo, _memberInfo.playerExp );

        _setGuildMemberInfo();
        _querryRelation();
    }

    /// <summary>
    /// Picks one of four button groups from my guild post and whether the viewed member is me. For
    /// example, a master viewing another member gets guildMasterSeeMember, and a member viewing
    /// themself gets guildMemberSeeSelf; any other post shows no group. The guild name is shown as
    /// stored, with no "not joined" fallback.
    /// </summary>
    private void _setGuildMemberInfo()
    {
        // The groups are hidden before the null check, so a stale group is cleared even when there
        // is no viewed player.
        _hideAllBtns();

        if ( null == _m_iOtherInfo )
        {
            return;
        }

        ALUGUICommon.setLabelTxt( wnd.guildNameText, _m_iOtherInfo.guildName );

        bool isSelf = WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf( _m_iOtherInfo.UID );

        EWCGGuildPost myPost = WCGSingleton<WCGGuildMgr>.instance.guild.guildPost;
        if ( myPost == EWCGGuildPost.MASTER )
        {
            if ( isSelf )
            {
                ALUGUICommon.setGameObjEnable( wnd.guildMasterSeeSelf, true );
            }
            else
            {
                ALUGUICommon.setGameObjEnable( wnd.guildMasterSeeMember, true );
            }
        }
        else if ( myPost == EWCGGuildPost.MEMBER )
        {
            if ( isSelf )
            {
                ALUGUICommon.setGameObjEnable( wnd.guildMemberSeeSelf, true );
            }
            else
            {
                ALUGUICommon.setGameObjEnable( wnd.guildMemberSeeMember, true );
            }
        }
    }

    /// <summary>
    /// Shows a non-friend, non-guild player's details and then queries the friend relation, like
    /// the guild member path.
    /// </summary>
    public void showNormalPlayerDetails( OtherPlayerInfo _normalPlayerInfo )
    {
        if ( null == _normalPlayerInfo )
        {
            return;
        }

        _m_iOtherInfo = _normalPlayerInfo;
        _setBaseInfo( _normalPlayerInfo );
        _setExpInfo( _normalPlayerInfo, _normalPlayerInfo.playerExp );

        _setNormalPlayerInfo();
        _querryRelation();
    }

    private void _setNormalPlayerInfo()
    {
        _hideAllBtns();

        // The normal-player group is enabled even when _m_iOtherInfo is null; only the guild label
        // needs the info.
        ALUGUICommon.setGameObjEnable( wnd.seeNormalPlayerDetails, true );

        if ( null == _m_iOtherInfo )
        {
            return;
        }

        string guildName = string.IsNullOrEmpty( _m_iOtherInfo.guildName ) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*not_join_guild" ) : _m_iOtherInfo.guildName;
        ALUGUICommon.setLabelTxt( wnd.guildNameText, guildName );
    }

    /// <summary>
    /// A master only gets a one-button notice that they cannot leave. A member gets a confirm
    /// dialog whose text includes the guild join cooldown divided by 3600 (e.g. 86400 gives 24),
    /// and confirming calls reqLeaveGuild.
    /// </summary>
    private void _quitGuild( GameObject _btn )
    {
        if ( !WCGSingleton<WCGGuildMgr>.instance.HasGuild() )
        {
            return;
        }

        EWCGGuildPost myPost = WCGSingleton<WCGGuildMgr>.instance.guild.guildPost;
        if ( myPost == EWCGGuildPost.MASTER )
        {
            WCGPMesMgr.instance.showOneBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*guild_master_can_not_leave" ), WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm" ), null );
        }
        else if ( myPost == EWCGGuildPost.MEMBER )
        {
            WCGPMesMgr.instance.showTwoBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm_member_leave_guild", WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_cd / 3600 ), WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*cancel" ), null, WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm" ), WCGSingleton<WCGGuildMgr>.instance.reqLeaveGuild );
        }
    }

    private void _setAsGuildMaster( GameObject _btn )
    {
        // Only a master of an existing guild, viewing some player, may transfer mastership.
        if ( null == _m_iOtherInfo || !WCGSingleton<WCGGuildMgr>.instance.HasGuild() || WCGSingleton<WCGGuildMgr>.instance.guild.guildPost != EWCGGuildPost.MASTER )
        {
            return;
        }

        WCGPMesMgr.instance.showTwoBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm_transform_guild", _m_iOtherInfo.PlayerName ),
                                          WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*cancel" ),
                                          null,
                                          WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm" ),
                                          ( ) =>
                                          {
                                              // The lambda reads _m_iOtherInfo when the confirm
                                              // button is pressed, not when the dialog opens;
                                              // afterwards the UI is rolled back as if Esc were
                                              // pressed.
                                              WCGSingleton<WCGGuildMgr>.instance.reqTransferGuildMaster( _m_iOtherInfo.UID );
                                              WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                                          }
                                          );
    }

    /// <summary>
    /// Kicking has the same master-only guard and the same confirm-then-roll-back flow as the
    /// transfer.
    /// </summary>
    private void _kickGuildMember( GameObject _btn )
    {
        if ( null == _m_iOtherInfo || !WCGSingleton<WCGGuildMgr>.instance.HasGuild() || WCGSingleton<WCGGuildMgr>.instance.guild.guildPost != EWCGGuildPost.MASTER )
        {
            return;
        }

        WCGPMesMgr.instance.showTwoBtnMes( WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm_kick_out_guild", _m_iOtherInfo.PlayerName ),
                                          WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*cancel" ),
                                          null,
                                          WCGSingleton<WCGTextTranslate>.instance.getLanguage( "#*confirm" ),
                                          ( ) =>
                                          {
                                              WCGSingleton<WCGGuildMgr>.instance.reqKickOutMember( _m_iOtherInfo.UID );
                                              WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                                          }
                                          );
    }

    private void _addFriend( GameObject _btn )
    {
        if ( null == _m_iOtherInfo )
        {
            return;
        }
        WCGSingleton<WCGFriendMgr>.instance.reqSearchAndApplyForFriend( _m_iOtherInfo.UID.ToString() );
        // The button switches to "already applied" right after the request is sent, without
        // waiting for a server reply.
        _updateFriendOpBtn( wnd.alreadyApplyFriendBtn );
    }

    /// <summary>
    /// Enables exactly the one of the three friend buttons that equals _target. Passing any other
    /// object hides all three.
    /// </summary>
    private void _updateFriendOpBtn( GameObject _target )
    {
        ALUGUICommon.setGameObjEnable( wnd.addFriendBtn, wnd.addFriendBtn == _target );
        ALUGUICommon.setGameObjEnable( wnd.alreadyApplyFriendBtn, wnd.alreadyApplyFriendBtn == _target );
        ALUGUICommon.setGameObjEnable( wnd.alreadyFriendBtn, wnd.alreadyFriendBtn == _target );
    }

    /// <summary>
    /// Fills the fields common to all modes: UID, name, level, head and background, current grade,
    /// and max grade built from MAXGRADES, star honour (cast to int) and legend score. It then
    /// fills the weekly bars.
    /// </summary>
    private void _setBaseInfo( PlayerBaseInfo _baseInfo )
    {
        ALUGUICommon.setLabelTxt( wnd.uIdText, _baseInfo.UID );
        ALUGUICommon.setLabelTxt( wnd.playerNameText, _baseInfo.PlayerName );
        ALUGUICommon.setLabelTxt( wnd.playerLvText, _baseInfo[ EWCGPlayerParam.LEVEL ] );
        if ( null != _m_wPlayerHead )
        {
            _m_wPlayerHead.setPlayerHead( _baseInfo.CurIcon, _baseInfo.curIconBgk );
        }
        if ( null != _m_wCurGrade )
        {
            _m_wCurGrade.setGrades( _baseInfo );
        }
        if ( null != _m_wMaxGrade )
        {
            _m_wMaxGrade.setGrades( _baseInfo[ EWCGPlayerParam.MAXGRADES ], ( int )_baseInfo[ EWCGPlayerParam.MAXGRADESSTARHONER ], _baseInfo[ EWCGPlayerParam.LEGENDSCORE ] );
        }

        _setWeeklyInfo( _baseInfo );
    }

    private void _setWeeklyInfo( PlayerBaseInfo _baseInfo )
    {
        // The weekly limits come from general config row 1000; if that row is missing, the weekly
        // bars keep whatever they showed before.
        WCGGeneralRefObj generalRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef( 1000L );

        if ( null == generalRef )
        {
            return;
        }

        //Weekly Exp
        long weekExpMaxRef = generalRef.week_exp_upper_limit;
        long weekExpCurValue = _baseInfo[ EWCGPlayerParam.WEEK_EXP ];
        if ( null != _m_wWeeklyExp )
        {
            // Each weekly bar shows the player's value for this week against the configured upper
            // limit, e.g. 300 of 1000.
            _m_wWeeklyExp.showScale( weekExpCurValue, weekExpMaxRef );
        }

        //Weekly Silver
        long weekSilverMaxRef = generalRef.week_silver_upper_limit;
        long weekSilverCurValue = _baseInfo[ EWCGPlayerParam.WEEK_SILVER ];
        if ( null != _m_wWeeklySilver )
        {
            _m_wWeeklySilver.showScale( weekSilverCurValue, weekSilverMaxRef );
        }

        //Weekly Guild Exp
        long weekGuildExpMaxRef = generalRef.week_guild_exp_upper_limit;
        long weekGuildExpCurValue = _baseInfo[ EWCGPlayerParam.WEEK_GUILD_EXP ];
        if ( null != _m_wWeeklyGuildExp )
        {
            _m_wWeeklyGuildExp.showScale( weekGuildExpCurValue, weekGuildExpMaxRef );
        }
    }

    /// <summary>
    /// The bar's maximum is the levle_exp of the experience row for the player's level; with no row
    /// the maximum stays 0. For example, level 10 with levle_exp 500 and a current value of 120
    /// shows 120 of 500.
    /// </summary>
    private void _setExpInfo( PlayerBaseInfo _baseInfo, long _curValue )
    {
        WCGExplevelRefObj explevelRef = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef( _baseInfo[ EWCGPlayerParam.LEVEL ] );

        long refMaxValue = 0;
        if ( null != explevelRef )
        {
            refMaxValue = explevelRef.levle_exp;
        }
        if ( null != _m_wPlayerExp )
        {
            _m_wPlayerExp.setSlideInfo( _curValue, refMaxValue );
        }
    }

    /// <summary>
    /// Hides all seven mode group objects. The three friend buttons are not touched here;
    /// _querryRelation and _updateFriendOpBtn manage them.
    /// </summary>
    private void _hideAllBtns()
    {
        ALUGUICommon.setGameObjEnable( wnd.seeSelfDetails, false );
        ALUGUICommon.setGameObjEnable( wnd.seeFriendDetails, false );

        ALUGUICommon.setGameObjEnable( wnd.guildMasterSeeMember, false );
        ALUGUICommon.setGameObjEnable( wnd.guildMasterSeeSelf, false );
        ALUGUICommon.setGameObjEnable( wnd.guildMemberSeeMember, false );
        ALUGUICommon.setGameObjEnable( wnd.guildMemberSeeSelf, false );

        ALUGUICommon.setGameObjEnable( wnd.seeNormalPlayerDetails, false );
    }

    /// <summary>
    /// All three friend buttons start hidden and stay hidden when there is no viewed player or it
    /// is the local player. A known friend shows "already friend" at once; otherwise the answer
    /// comes later through _QueryRelationResult.
    /// </summary>
    private void _querryRelation()
    {
        ALUGUICommon.setGameObjDisable( wnd.alreadyFriendBtn );
        ALUGUICommon.setGameObjDisable( wnd.alreadyApplyFriendBtn );
        ALUGUICommon.setGameObjDisable( wnd.addFriendBtn );

        if ( null == _m_iOtherInfo )
        {
            return;
        }

        if ( WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf( _m_iOtherInfo.UID ) )
        {
            return;
        }

        if ( null != WCGSingleton<WCGFriendMgr>.instance.getFriend( _m_iOtherInfo.UID ) )
        {
            _updateFriendOpBtn( wnd.alreadyFriendBtn );
        }
        else
        {
            WCGSingleton<WCGFriendMgr>.instance.reqIsApplying( _m_iOtherInfo.UID );
        }
    }

    private void _QueryRelationResult( long _uid, bool _isApplyingFriend )
    {
        if ( null == _m_iOtherInfo )
        {
            return;
        }

        // Drops replies for any player other than the one now shown, e.g. after the view has
        // switched players before the reply arrived.
        if ( _m_iOtherInfo.UID != _uid )
        {
            return;
        }

        if ( _isApplyingFriend )
        {
            _updateFriendOpBtn( wnd.alreadyApplyFriendBtn );
        }
        else
        {
            _updateFriendOpBtn( wnd.addFriendBtn );
        }
    }
}
