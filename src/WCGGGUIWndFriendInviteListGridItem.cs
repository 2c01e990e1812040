/*
 * Drives one row of the invite list: it shows a player's icon, grade and status, and raises invite
 * requests for that player. refreshFriendInfo stores the player, fills the icon and grade
 * sub-windows, decides whether a platform invite button applies, and picks between the cooldown
 * indicators and a colored status text. Clicks on the normal invite button pass through the
 * player's team invite cooldown before reaching ClickInviteBtnDelegate, while platform button
 * clicks go straight to clickPlatformInviteBtnDelegate with the platform type. The icon and grade
 * sub-windows exist only when the mono provides them.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndFriendInviteListGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoFriendInviteListGridItem>
{
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wGradeIcon;
    /// <summary>
    /// Player last bound by refreshFriendInfo; null until then and after discard, and the click
    /// handlers do nothing while it is null.
    /// </summary>
    private WCGOtherPlayerInfo _m_wFriendInfo;

    private System.Action<WCGOtherPlayerInfo> _m_dClickInviteBtnDelegate;

    public System.Action<WCGOtherPlayerInfo, EWCGAppLoginPlatformType> clickPlatformInviteBtnDelegate;

    /// <summary>
    /// Platform invite button created lazily from a per-platform prefab; kept and shown again while
    /// the platform stays the same.
    /// </summary>
    private WCGGGUIWndFriendPlatformInviteBtn _m_wPlatformInviteWnd;

    public WCGGGUIWndFriendInviteListGridItem(WCGGGUIMonoFriendInviteListGridItem _wnd)
        : base(_wnd)
    {
        _m_dClickInviteBtnDelegate = null;
        clickPlatformInviteBtnDelegate = null;
    }

    public System.Action<WCGOtherPlayerInfo> ClickInviteBtnDelegate
    {
        get { return _m_dClickInviteBtnDelegate; }
        set { _m_dClickInviteBtnDelegate = value; }
    }

    public WCGOtherPlayerInfo playerInfo
    {
        get { return _m_wFriendInfo; }
    }

    /// <summary>
    /// Child windows are discarded before their references are dropped, and the delegates and bound
    /// player are cleared with them.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;

        _m_dClickInviteBtnDelegate = null;
        clickPlatformInviteBtnDelegate = null;
        _m_wFriendInfo = null;

        if (_m_wPlatformInviteWnd != null)
        {
            _m_wPlatformInviteWnd.discard();
            _m_wPlatformInviteWnd = null;
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoPlayerIcon != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        if (wnd.monoGradeIcon != null)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        ALUGUICommon.combineBtnClick(wnd.btnInvite, _onClickInviteBtn);
    }

    /// <summary>
    /// The cooldown is started before the delegate runs, so further clicks within the cooldown
    /// return early and send no second invite.
    /// </summary>
    private void _onClickInviteBtn(GameObject _go)
    {
        if (_m_wFriendInfo == null)
        {
            return;
        }

        if (!_m_wFriendInfo.checkTeamInviteCDDone())
        {
            return;
        }

        _m_wFriendInfo.startTeamInviteCD();

        if (_m_dClickInviteBtnDelegate != null)
        {
            _m_dClickInviteBtnDelegate(_m_wFriendInfo);
        }
    }

     private void _setPlayerIcon(WCGOtherPlayerInfo _data)
     {
         if (_m_wPlayerIcon != null)
         {
             // The uid label text comes from getLanguage with the uId as its argument.
             _m_wPlayerIcon.setPlayerInfo(_data.icon, _data.name, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _data.uId), _data.iconBgk);
         }

         if (_m_wGradeIcon != null)
         {
             _m_wGradeIcon.setGrades(_data.gradeId, _data.starHoner, _data.legeondScore);
         }
     }

     /// <summary>
     /// A null mono or player leaves the row unchanged, still holding any earlier player.
     /// </summary>
     public void refreshFriendInfo(WCGOtherPlayerInfo _friendInfo, EWCGInviteFriendType _inviteType)
     {
         if (wnd == null || _friendInfo == null)
         {
             return;
         }

         _m_wFriendInfo = _friendInfo;

         _setPlayerIcon(_m_wFriendInfo);

         _showPlatformInviteBtn(_m_wFriendInfo, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.appLoginPlatFormType, _inviteType);

         // An online idle player gets one of the two cooldown indicators, chosen by whether the
         // cooldown is done; anyone else gets status text from getStateMsg instead, colored by the
         // per-state config when online or with offlineColor when offline. A missing state color
         // config leaves the current color.
         if (_friendInfo.isOnline && _friendInfo.userState == EWCGUserState.IDLE)
         {
                ALUGUICommon.setGameObjEnable(wnd.txtPlayerState, false);
                ALUGUICommon.setGameObjEnable(wnd.inviteCDDoneShow, _friendInfo.checkTeamInviteCDDone());
                ALUGUICommon.setGameObjEnable(wnd.inviteCDShow, !_friendInfo.checkTeamInviteCDDone());
         }
         else
         {
             ALUGUICommon.setGameObjEnable(wnd.inviteCDDoneShow, false);
             ALUGUICommon.setGameObjEnable(wnd.inviteCDShow, false);

             ALUGUICommon.setGameObjEnable(wnd.txtPlayerState, true);
             ALUGUICommon.setLabelTxt(wnd.txtPlayerState, _friendInfo.getStateMsg());

             if (_friendInfo.isOnline)
             {
                 WCGPlayerStateColorCfg stateColorCfg = wnd.getPlayerStateColor(_friendInfo.userState);

                 if (stateColorCfg != null)
                 {
                     ALUGUICommon.setUIObjColor(wnd.txtPlayerState, stateColorCfg.color);
                 }
             }
             else
             {
                 ALUGUICommon.setUIObjColor(wnd.txtPlayerState, wnd.offlineColor);
             }
         }
     }

     /// <summary>
     /// Redoes only the cooldown indicator part of refreshFriendInfo, for when a cooldown ends
     /// without the rest of the row changing.
     /// </summary>
     public void refreshInviteButton()
     { 
        if (_m_wFriendInfo == null)
        {
            return;
        }
         
        if (_m_wFriendInfo.isOnline && _m_wFriendInfo.userState == EWCGUserState.IDLE)
        {
            ALUGUICommon.setGameObjEnable(wnd.inviteCDDoneShow, _m_wFriendInfo.checkTeamInviteCDDone());
            ALUGUICommon.setGameObjEnable(wnd.inviteCDShow, !_m_wFriendInfo.checkTeamInviteCDDone());
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.inviteCDDoneShow, false);
            ALUGUICommon.setGameObjEnable(wnd.inviteCDShow, false);
        }
     }

     /// <summary>
     /// The platform button applies only to FRIEND type rows for offline players who are friends on
     /// the local player's login platform; in every other case an existing button is hidden. With
     /// the same platform the existing button is shown again, while a different platform discards
     /// it and loads the matching prefab.
     /// </summary>
     private void _showPlatformInviteBtn(WCGOtherPlayerInfo _friendInfo, EWCGAppLoginPlatformType _platformType, EWCGInviteFriendType _inviteType)
     {
         LANRARIAFriendInfo _realFriendInfo = _friendInfo as LANRARIAFriendInfo;

         if (_inviteType != EWCGInviteFriendType.FRIEND ||  _friendInfo.isOnline || _realFriendInfo.isPlatformFriend(_platformType) == false)
         {
             if (_m_wPlatformInviteWnd != null)
             {
                 _m_wPlatformInviteWnd.hideWnd();
             }
             return;
         }

         if (_m_wPlatformInviteWnd == null)
         {
             _loadPlatformInviteBtnWndPrefab(_platformType);
         }
         else
         {
             if (_m_wPlatformInviteWnd.platformType != _platformType)
             {
                 _m_wPlatformInviteWnd.discard();

                 _loadPlatformInviteBtnWndPrefab(_platformType);
             }
             else
             {
                 _m_wPlatformInviteWnd.showWnd();
             }
         }
     }

     private void _loadPlatformInviteBtnWndPrefab(EWCGAppLoginPlatformType _platformType)
     {
         if (wnd == null)
         {
             return;
         }
         WCGCommonAssetPathInfo _pathInfo = wnd.getPlatformInviteBtnAssetPathInfo(_platformType);

         if (_pathInfo == null)
         {
             return;
         }

         _m_wPlatformInviteWnd = new WCGGGUIWndFriendPlatformInviteBtn(_pathInfo, wnd.parentPlatformFriendInvite, _platformType);

         // Loading completes through the callback; the click handler is subscribed and the button
         // shown only then.
         _m_wPlatformInviteWnd.load(() =>
         {
             _m_wPlatformInviteWnd.onClickPlatformInviteButton += _onClickPlatformInviteButton;
             _m_wPlatformInviteWnd.showWnd();
         });
     }

     private void _onClickPlatformInviteButton(EWCGAppLoginPlatformType _platformType)
     {
         if (_m_wFriendInfo == null)
         {
             return;
         }

         if (clickPlatformInviteBtnDelegate != null)
         {
             clickPlatformInviteBtnDelegate(_m_wFriendInfo, _platformType);
         }
     }
}
