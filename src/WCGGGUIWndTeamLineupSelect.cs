/*
 * Drives one seat in a team lineup screen, showing either an occupied member (a human player or an
 * AI robot) or an empty seat, plus a small singleton dialog with one OK button that hides itself.
 * setTeamMemberInfo stores the member and fills the head icon, grade icons, names, robot selectors
 * and the two lineup grids, then calls _setView to switch every widget for the chosen layout.
 * Button clicks and race or difficulty picks are passed to delegates that the owning screen
 * assigns, so the item only reports actions. Show and hide add and remove the countdown and voice
 * handlers as a pair, while the skin handler is added at init and removed at discard.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Each child wrapper built in _onWndInitDone stays null when its widget is missing from the view,
/// so every member checks it before use.
/// </summary>
public class WCGGGUIWndTeamMemberItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTeamMemberItem>
{
    public WCGGGUIWndTeamMemberItem(WCGGGUIMonoTeamMemberItem _wnd)
        : base(_wnd)
    {
        _m_aChangeDelegate = null;
        _m_aKickDelegate = null;
        _m_aSwitchPosDelegate = null;
        _m_aAddRobotDelegate = null;
        _m_aInviteDelegate = null;
        _m_aChangeRobotLevelorRace = null;
        _m_aViewDetailDelegate= null;
        // Starts in the empty-seat layout; the race and difficulty selectors are still null here,
        // so _setView's first step does nothing, and it stops early if wnd is null.
        _setView(EWCGTeamMemberViewType.TeamMemberViewType_None, false, false, true, 1, false, false);
    }
    public System.Action changeDelegate{
        get { return _m_aChangeDelegate; }
        set { _m_aChangeDelegate = value; }
    }
    public System.Action<WCGTeamMemberInfo> kickDelegate {
        get { return _m_aKickDelegate; }
        set { _m_aKickDelegate = value; }
    }
    public System.Action switchPosDelegate{
        get { return _m_aSwitchPosDelegate; }
        set { _m_aSwitchPosDelegate = value; }
    }
    public System.Action addRobotDelegate{
        get { return _m_aAddRobotDelegate; }
        set { _m_aAddRobotDelegate = value; }
    }
    public System.Action inviteDelegate{
        get { return _m_aInviteDelegate; }
        set { _m_aInviteDelegate = value; }
    }
    public System.Action<WCGTeamMemberInfo> viewDetailDelegate
    {
        get { return _m_aViewDetailDelegate; }
        set { _m_aViewDetailDelegate = value; }
    }
    /// <summary>
    /// Receives a race ID and AI level from both the race picker and the difficulty picker; the
    /// difficulty path sends race 0 when the robot's race is random.
    /// </summary>
    public System.Action<long, EWCGDifficulty> changeRobotLevel{
        get { return _m_aChangeRobotLevelorRace; }
        set { _m_aChangeRobotLevelorRace = value; }
    }
    public WCGTeamMemberInfo teamMemberInfo{
        get { return _m_wTeamMemberInfo; }
    }

    /// <summary>
    /// Resets only the two role flags; the member reference is managed by the callers, which assign
    /// it before or after calling this.
    /// </summary>
    private void clearAll()
    {
        _m_bIsTeamMember = false;
        _m_bIsSelf = false;
    }

    /// <summary>
    /// Discards each child wrapper and drops the member reference, then removes the skin handler
    /// added in _onWndInitDone so the skin manager stops calling into this item. Removing with a
    /// new delegate works because delegates compare equal by target and method.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wArmsGrid != null)
        {
            _m_wArmsGrid.discard();
        }
        _m_wArmsGrid = null;

        if (_m_wHearGrid != null) {
            _m_wHearGrid.discard();
        }
        _m_wHearGrid = null;

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
            _m_wPlayerIcon = null;
        }

        if (_m_wTeamMemberGradesIcon != null)
        {
            _m_wTeamMemberGradesIcon.discard();
        }
        _m_wTeamMemberGradesIcon = null;

        if (_m_wEnemyMemberGradesIcon != null)
        {
            _m_wEnemyMemberGradesIcon.discard();
        }
        _m_wEnemyMemberGradesIcon = null;

        _m_wTeamMemberInfo = null;

        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg -= new System.Action<WCGCardSkinInfo>(_skinStateChg);
    }
    
    /// <summary>
    /// Removes the handlers that _onShowWnd adds, so a show followed by a hide leaves one
    /// subscription per event; a second show without a hide would make each handler run twice.
    /// </summary>
    protected override void _onHideWnd()
    {
        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onStartBattleCountdownTimeChg -= new System.Action<long>(_refreshStartCountDownState);

        // 隐藏的时候取消监听说话事件
        WCGSingleton<WCGYouMeTalkSDKMgr>.instance.otherVoiceOn -= new System.Action<long>(_onOtherSpeakerOn);
        WCGSingleton<WCGYouMeTalkSDKMgr>.instance.otherVoiceOff -= new System.Action<long>(_onOtherSpeakerOff);
    }

    /// <summary>
    /// Resets the children, blanks the team member name and clears the role flags; the member info
    /// and the assigned delegates are kept.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wArmsGrid != null)
        {
            _m_wArmsGrid.resetWnd();
        }
        if (_m_wHearGrid != null)
        {
            _m_wHearGrid.resetWnd();
        }

        if (_m_wPlayerIcon != null) {
            _m_wPlayerIcon.resetWnd();
        }

        if (_m_wTeamMemberGradesIcon != null)
        {
            _m_wTeamMemberGradesIcon.resetWnd();
        }

        if (_m_wEnemyMemberGradesIcon != null)
        {
            _m_wEnemyMemberGradesIcon.resetWnd();
        }

        if (null != wnd)
        {
            ALUGUICommon.setLabelTxt(wnd.txtTeamMemberName, string.Empty);
        }

        clearAll();
    }

    /// <summary>
    /// Shows the child wrappers first, then starts listening for the battle countdown and for other
    /// players' voice on and off events.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wArmsGrid != null) {
            _m_wArmsGrid.showWnd();
        }

        if (_m_wHearGrid != null) {
            _m_wHearGrid.showWnd();
        }

        if (_m_wPlayerIcon != null) {
            _m_wPlayerIcon.showWnd();
        }

        if (_m_wTeamMemberGradesIcon != null)
        {
            _m_wTeamMemberGradesIcon.showWnd();
        }

        if (_m_wEnemyMemberGradesIcon != null)
        {
            _m_wEnemyMemberGradesIcon.showWnd();
        }

        WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.onStartBattleCountdownTimeChg += new System.Action<long>(_refreshStartCountDownState);
        // 监听rtc频道成员说话事件
        WCGSingleton<WCGYouMeTalkSDKMgr>.instance.otherVoiceOn += new System.Action<long>(_onOtherSpeakerOn);
        WCGSingleton<WCGYouMeTalkSDKMgr>.instance.otherVoiceOff += new System.Action<long>(_onOtherSpeakerOff);
    }

    /// <summary>
    /// Builds wrappers only for the widgets the view actually has, and binds each button to a
    /// private handler that forwards to its delegate.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.playerHead != null)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerHead);
        }
        if (null != wnd.monoTeamMemberGrade) {
            _m_wTeamMemberGradesIcon = new WCGGGUIWndGradeIcon(wnd.monoTeamMemberGrade);
        }
        if (null != wnd.monoEnemyMemberGrade) {
            _m_wEnemyMemberGradesIcon = new WCGGGUIWndGradeIcon(wnd.monoEnemyMemberGrade);
        }
        if (null != wnd.armsGrid) {
            _m_wArmsGrid = new WCGGGUIWndTeamLineupGrid(wnd.armsGrid);
        }
        if (null != wnd.hearGrid) {
            _m_wHearGrid = new WCGGGUIWndTeamLineupGrid(wnd.hearGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnChange, _onClickChange);

        ALUGUICommon.combineBtnClick(wnd.btnKick, _onClickKick);

        ALUGUICommon.combineBtnClick(wnd.btnSwitchPos, _onClickSwitchPos);

        ALUGUICommon.combineBtnClick(wnd.btnAddRobot, _onClickAddRobot);

        ALUGUICommon.combineBtnClick(wnd.btnInvite, _onClickInviteBtn);

        ALUGUICommon.combineBtnClick(wnd.btnViewDetail, _onClickViewPlayerDetailBtn);

        // The race and difficulty selectors are initialised and shown once here; whether they
        // respond to input is set later by _setView from the team leader flag.
        if (null != wnd.raceSelect)
        {
            _m_wRaceSelectWnd = new WCGGGUIWndSelectRace(wnd.raceSelect);
            _m_wRaceSelectWnd.init();
            _m_wRaceSelectWnd.ChangeRaceAction = _onRaceChange;
            _m_wRaceSelectWnd.showWnd();
        }

        if (null != wnd.difficultySelect)
        {
            _m_wDifficultySelectWnd = new WCGGGUIWndSelectDifficulty(wnd.difficultySelect);
            _m_wDifficultySelectWnd.init();
            _m_wDifficultySelectWnd.ChangeDifficultyAction = _onDifficultyChange;
            _m_wDifficultySelectWnd.showWnd();
        }

        // Added at init and removed only at discard, so skin changes keep reaching this item while
        // it is hidden.
        WCGSingleton<WCGCardSkinMgr>.instance.AcSkinStateChg += new System.Action<WCGCardSkinInfo>(_skinStateChg);
    }

    /// <summary>
    /// The countdown value is not read; any change disables every object in
    /// CountDownStartHideGoList.
    /// </summary>
    private void _refreshStartCountDownState(long _cdTime)
    {
        if (wnd == null || wnd.CountDownStartHideGoList == null)
        {
            return;
        }
        for (int i = 0; i < wnd.CountDownStartHideGoList.Count; ++i)
        {
            ALUGUICommon.setGameObjDisable(wnd.CountDownStartHideGoList[i]);
        }
    }

    /// <summary>
    /// _m_bTempIsSpeaking keeps repeated on-events from restarting the animation. Nothing happens
    /// when the local player's speaker is off or voice is disabled, and only an event whose UID
    /// matches the shown member plays the animation.
    /// </summary>
    private void _onOtherSpeakerOn(long _uid)
    {
        
        if (_m_bTempIsSpeaking || null == wnd || null == wnd.aniOtherSpeakerOn || _m_wTeamMemberInfo == null || !WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsSpeakerOn || WCGSingleton<LANRARIAYouMeTalkMgr>.instance.isDisableVoice)
        {
            return;
        }

        if (_uid == _m_wTeamMemberInfo.UID)
        {
            _m_bTempIsSpeaking = true;
            wnd.aniOtherSpeakerOn.Play();
        }
    }

    /// <summary>
    /// Acts only after an on-event has set the flag, and clears it only for the matching UID, so
    /// the next on-event for this member can play again. This path does not check the speaker or
    /// voice settings.
    /// </summary>
    private void _onOtherSpeakerOff(long _uid)
    {
        if (!_m_bTempIsSpeaking || null == wnd || null == wnd.aniOtherSpeakerOn || _m_wTeamMemberInfo == null)
        {
            return;
        }
        if (_uid == _m_wTeamMemberInfo.UID)
        {
            _m_bTempIsSpeaking = false;
            wnd.aniOtherSpeakerOn.Play();
        }
    }

    /// <summary>
    /// Applies the picked difficulty to the member and shows its name in txtRobotPattern, then
    /// reports race and level to the owner.
    /// </summary>
    private void _onDifficultyChange(DifficultyInfo _difficultyInfo)
    {
        if (_m_wTeamMemberInfo == null || _difficultyInfo == null)
        {
            return;
        }
        _m_wTeamMemberInfo.refreshDifficulty(_difficultyInfo.DifficultyLevel);
        ALUGUICommon.setLabelTxt(wnd.txtRobotPattern, _difficultyInfo.DifficultyName);

        _m_wTeamMemberInfo.refreshDifficulty(_difficultyInfo.DifficultyLevel);

        // For example, a robot with AIRaceID 3 and IsRandomRace true reports race 0, while one
        // with IsRandomRace false reports 3.
        long _raceID = _m_wTeamMemberInfo.AIRaceID;
        if (_m_wTeamMemberInfo.IsRandomRace)
        {
            _raceID = 0;
        }

        // AILevel is read after refreshDifficulty has run on the member.
        if (_m_aChangeRobotLevelorRace != null)
        {
            _m_aChangeRobotLevelorRace(_raceID, _m_wTeamMemberInfo.AILevel);
        }
    }

    /// <summary>
    /// Reports the picked race together with the current AILevel; the member info and labels are
    /// not changed here, and the new race reaches the screen only through the delegate.
    /// </summary>
    private void _onRaceChange(long _raceID)
    {
        if (_m_wTeamMemberInfo == null)
        {
            return;
        }
        if (_m_aChangeRobotLevelorRace != null)
        {
            _m_aChangeRobotLevelorRace(_raceID, _m_wTeamMemberInfo.AILevel);
        }
    }

	private void _onClickChange(GameObject _go){
        if (_m_aChangeDelegate != null)
        {
            _m_aChangeDelegate();

        }
    }

    /// <summary>
    /// Kick and view detail pass the current member info, which is null when the seat is empty; the
    /// other buttons pass nothing.
    /// </summary>
    private void _onClickKick(GameObject _go)
    {
        if (_m_aKickDelegate != null)
        {
            _m_aKickDelegate(_m_wTeamMemberInfo);
        }
    }

    private void _onClickViewPlayerDetailBtn(GameObject _go)
    {
        if (_m_aViewDetailDelegate != null)
        {
            _m_aViewDetailDelegate(_m_wTeamMemberInfo);
        }
    }

    private void _onClickSwitchPos(GameObject _go)
    {
        if (_m_aSwitchPosDelegate != null)
        {
            _m_aSwitchPosDelegate();
        }
    }

    private void _onClickAddRobot(GameObject _go)
    {
        if (_m_aAddRobotDelegate != null)
        {
            _m_aAddRobotDelegate();
        }
    }

    private void _onClickInviteBtn(GameObject _go)
    {
        if (_m_aInviteDelegate != null)
        {
            _m_aInviteDelegate();
        }
    }

    /// <summary>
    /// Plays only when a member is set, so empty seats never animate.
    /// </summary>
    public void playLineupSelectAnimation()
    {
        if (null != wnd && null != wnd.aniLineupSelect && _m_wTeamMemberInfo != null)
        {
            wnd.aniLineupSelect.Play();
        }
    }

    /// <summary>
    /// Shows or hides GoLineupChangeAni from the member's IsEditorLineupInfo flag rather than
    /// calling Play.
    /// </summary>
    public void playLineupChangeAnimation()
    {
        if (null != wnd && null != wnd.GoLineupChangeAni && _m_wTeamMemberInfo != null) {
            ALUGUICommon.setGameObjEnable(wnd.GoLineupChangeAni, _m_wTeamMemberInfo.IsEditorLineupInfo);
        }
    }

	/// <summary>
	/// Returns 0 for an empty seat, the same UID that setTeamMemberInfo treats as empty for a human
	/// member.
	/// </summary>
	public long getPlayerUID(){
		if(_m_wTeamMemberInfo != null){
			return _m_wTeamMemberInfo.UID;
		}

		return 0;
	}

    /// <summary>
    /// Ignores skin changes unless this seat shows the local player, found by comparing UIDs, and
    /// then passes the change to both lineup grids.
    /// </summary>
    private void _skinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (_m_wTeamMemberInfo == null || _m_wTeamMemberInfo.UID != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            return;
        }
        if (_m_wArmsGrid != null)
        {
            _m_wArmsGrid.onSkinStateChg(_cardSkinInfo);
        }
        if (_m_wHearGrid != null)
        {
            _m_wHearGrid.onSkinStateChg(_cardSkinInfo);
        }
    }

	/// <summary>
	/// The member is stored first because _setView, playLineupChangeAnimation and the click
	/// handlers all read the stored reference. A null member or missing view switches to the
	/// empty-seat layout.
	/// </summary>
	public void setTeamMemberInfo(WCGTeamMemberInfo _info, bool _isTeamMember, bool _isSelfTeamLeader, bool _isSwitchBtn, int _maxPlayerNum, bool _isAddRobotBtn, bool _isShowVoice, bool _isEquitableArena = false)
    {
        _m_wTeamMemberInfo = _info;
        if (_info == null || null == wnd) {
            clearAll();

            _setView(EWCGTeamMemberViewType.TeamMemberViewType_None, _isSelfTeamLeader, _isSwitchBtn, _isTeamMember, _maxPlayerNum, _isAddRobotBtn, _isShowVoice);

            return;
        }

        // A human member whose UID is 0 counts as an empty seat. AI members skip this check, so an
        // AI with UID 0 is still shown.
        if (_info != null && !_info.IsAI && _info.UID == 0)
        {
            clearAll();

            _setView(EWCGTeamMemberViewType.TeamMemberViewType_None, _isSelfTeamLeader, _isSwitchBtn, _isTeamMember, _maxPlayerNum, _isAddRobotBtn, _isShowVoice);

            return;
        }

        // When the member has no icon, the previous head image is left as it was.
        if (_m_wPlayerIcon != null && _info.PlayerIcon != null)
        {
            _m_wPlayerIcon.setPlayerHead(_info.PlayerIcon, _info.iconBgk);
            _m_wPlayerIcon.showWnd();
        }

        // The grade goes to the own-team icon or the enemy icon depending on _isTeamMember;
        // without gradeInfo neither icon is updated.
        if(_isTeamMember)
        {
            if (_m_wTeamMemberGradesIcon != null && _info.gradeInfo != null)
            {
                _m_wTeamMemberGradesIcon.setGrades(_info.gradeInfo.grade_id, _info.gradeInfo.star_honer, _info.gradeInfo.legend_score);
            }
        }
        else
        {
            if (_m_wEnemyMemberGradesIcon != null && _info.gradeInfo != null)
            {
                _m_wEnemyMemberGradesIcon.setGrades(_info.gradeInfo.grade_id, _info.gradeInfo.star_honer, _info.gradeInfo.legend_score);
            }
        }

        // Only human names go to these labels; robot names go to txtRobotName further down.
        if(_info != null && !_info.IsAI) {
            if (_isTeamMember)
            {
                ALUGUICommon.setLabelTxt(wnd.txtTeamMemberName, _info.Name);
            }
            else
            {
                ALUGUICommon.setLabelTxt(wnd.txtEnemyMemberName, _info.Name);
            }
        }

        // Both flags are set before _setView, which reads them to choose which buttons to show.
        _m_bIsTeamMember = _isTeamMember;
		if(_info != null && _info.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID) {
            _m_bIsSelf = true;
        }else{
            _m_bIsSelf = false;
        }

        // Robots get the race selector and the level label, and their lineup grids are not
        // touched.
        if (_info != null && _info.IsAI) {
            if (_m_wRaceSelectWnd != null) {
                _m_wRaceSelectWnd.setSelect(_info);
            }

            // The label text is looked up by a key made of "#*" followed by the AI level's string
            // form.
            ALUGUICommon.setLabelTxt(wnd.txtRobotPattern, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _info.AILevel.ToString()));
            ALUGUICommon.setLabelTxt(wnd.txtRobotName, _info.Name);
        }
        else if (_m_bIsTeamMember)
        {
            if (_m_wArmsGrid != null)
            {
                // Null entries, entries without ActorRefObj and HOUSE units are skipped; an
                // ActorList of 5 holding one null and one HOUSE unit gives a grid of 3.
                List<WCGTeamMemberLineUpActorInfo> _list = new List<WCGTeamMemberLineUpActorInfo>();
                if (_info.LineUpInfo != null && _info.LineUpInfo.ActorList != null)
                {
                    WCGTeamMemberLineUpActorInfo _actorInfo = null;
                    for (int i = 0; i < _info.LineUpInfo.ActorList.Count; i++)
                    {
                        _actorInfo = _info.LineUpInfo.ActorList[i];
                        if (_actorInfo == null || _actorInfo.ActorRefObj == null || _actorInfo.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
                        {
                            continue;
                        }
                        _list.Add(_actorInfo);
                    }
                }
                _m_wArmsGrid.setTeamLineupData(_list, _isEquitableArena);
			}
            
            if (_m_wHearGrid != null)
            {
                // Built from HeroList with the same filter as the arms grid.
                List<WCGTeamMemberLineUpActorInfo> _list = new List<WCGTeamMemberLineUpActorInfo>();
                if (_info.LineUpInfo != null && _info.LineUpInfo.HeroList != null)
                {
                    WCGTeamMemberLineUpActorInfo _actorInfo = null;
                    for (int i = 0; i < _info.LineUpInfo.HeroList.Count; i++)
                    {
                        _actorInfo = _info.LineUpInfo.HeroList[i];
                        if (_actorInfo == null || _actorInfo.ActorRefObj == null || _actorInfo.ActorRefObj.actor_unit_type == EWCGActorUnitType.HOUSE)
                        {
                            continue;
                        }
                        _list.Add(_actorInfo);
                    }
                }
                _m_wHearGrid.setTeamLineupData(_list, _isEquitableArena);
            }
        }

        // Every path that gets here ends in the member layout and then updates the lineup change
        // marker.
        _setView(EWCGTeamMemberViewType.TeamMemberViewType_Member, _isSelfTeamLeader, _isSwitchBtn, _isTeamMember, _maxPlayerNum, _isAddRobotBtn, _isShowVoice);

        playLineupChangeAnimation();
    }

    /// <summary>
    /// Wraps every actor and hero without the HOUSE filter used in setTeamMemberInfo. Both lists
    /// and both grids must be non-null, since none of them is checked.
    /// </summary>
    public void RefreshLineupData(List<Common.Common_ActorInfo> _actorList, List<Common.Common_ActorInfo> _heroList)
    {
        List<WCGTeamMemberLineUpActorInfo> _cols = new List<WCGTeamMemberLineUpActorInfo>();
        WCGTeamMemberLineUpActorInfo _info;

        for (int i = 0; i < _actorList.Count; i++) {
            _info = new WCGTeamMemberLineUpActorInfo(_actorList[i]);
            if(_info == null){
                continue;
            }
            _cols.Add(_info);
        }

        _m_wArmsGrid.setTeamLineupData(_cols, false);

        // The same list is cleared and refilled for the hero side.
        _cols.Clear();

        for (int i = 0; i < _heroList.Count; i++) {
            _info = new WCGTeamMemberLineUpActorInfo(_heroList[i]);
            if(_info == null){
                continue;
            }
            _cols.Add(_info);
        }

        _m_wHearGrid.setTeamLineupData(_cols, false);
    }

    /// <summary>
    /// The two grids receive different values for the second argument: true for _m_wHearGrid and
    /// false for _m_wArmsGrid.
    /// </summary>
    public void setSlotClosed(WCGDungeonRefObj _dungeonRef) {
		if (_m_wHearGrid != null) {
			_m_wHearGrid.setSlotClosed(_dungeonRef, true);
		}
		
		if (_m_wArmsGrid != null) {
			_m_wArmsGrid.setSlotClosed(_dungeonRef, false);
		}
    }

    /// <summary>
    /// The selectors respond only for the team leader, and this step runs even for empty seats and
    /// before the view check.
    /// </summary>
    private void _setView(EWCGTeamMemberViewType _viewType, bool _isSelfTeamLeader, bool _isSwitchBtn, bool _isTeamMember, int _maxPlayerNum, bool _isAddRobotBtn, bool _isShowVoice) {
        if (_m_wRaceSelectWnd != null) {
            _m_wRaceSelectWnd.setEnable(_isSelfTeamLeader);
            _m_wRaceSelectWnd.setButtonEnable(_isSelfTeamLeader);
        }
        if (_m_wDifficultySelectWnd != null) {
            _m_wDifficultySelectWnd.setEnable(_isSelfTeamLeader);
            _m_wDifficultySelectWnd.setButtonEnable(_isSelfTeamLeader);
        }
        if (null == wnd) {
            return;
        }
        // The member layout needs both the Member view type and a stored member; any other case
        // falls to the empty-seat layout.
        if (_viewType == EWCGTeamMemberViewType.TeamMemberViewType_Member && _m_wTeamMemberInfo != null) {
            ALUGUICommon.setGameObjEnable(wnd.goTeamMember, true);
			ALUGUICommon.setGameObjEnable(wnd.btnChange, _m_bIsSelf);
            ALUGUICommon.setGameObjEnable(wnd.isReadGo, _m_wTeamMemberInfo.IsReady);
			// Kick shows only for the leader and never on their own seat; switch position shows
			// only on other seats when the caller allows it.
			ALUGUICommon.setGameObjEnable(wnd.btnKick, _isSelfTeamLeader && !_m_bIsSelf);
            ALUGUICommon.setGameObjEnable(wnd.btnSwitchPos, !_m_bIsSelf && _isSwitchBtn);
			ALUGUICommon.setGameObjEnable(wnd.goTeamLeaderTag, _m_wTeamMemberInfo.IsTeamLeader);
            // For example, the local player's own seat shows the enabled lineup, a human
            // teammate's seat also shows it, a human enemy's seat shows the disabled lineup, and a
            // robot's seat shows neither.
            ALUGUICommon.setGameObjEnable(wnd.GoDisableTeamLineup, !_m_wTeamMemberInfo.IsAI && !_m_bIsTeamMember);
            ALUGUICommon.setGameObjEnable(wnd.GoEnableTeamLineup, (_m_bIsSelf || (!_m_wTeamMemberInfo.IsAI && _m_bIsTeamMember)));
            ALUGUICommon.setGameObjEnable(wnd.GoSelfTeamBg, _isTeamMember);
            ALUGUICommon.setGameObjEnable(wnd.GoOtherTeamBg, !_isTeamMember);
            ALUGUICommon.setGameObjEnable(wnd.selfPlayerShowsGo, _m_bIsSelf);
            ALUGUICommon.setGameObjEnable(wnd.btnAddRobot, !_m_bIsSelf);
            ALUGUICommon.setGameObjEnable(wnd.btnAddRobot, false);
            ALUGUICommon.setGameObjEnable(wnd.GoRobotSelect, _m_wTeamMemberInfo.IsAI);
            ALUGUICommon.setGameObjEnable(wnd.GoIsOffLine, _m_wTeamMemberInfo.IsOffLine);
            ALUGUICommon.setGameObjEnable(wnd.GoVacancy, false);
            ALUGUICommon.setGameObjEnable(wnd.btnInvite, false);
            ALUGUICommon.setGameObjEnable(wnd.GoEnemyMemberIcon, !_isTeamMember);
            ALUGUICommon.setGameObjEnable(wnd.txtTeamMemberName, (_isTeamMember && !_m_wTeamMemberInfo.IsAI));
            ALUGUICommon.setGameObjEnable(wnd.teamMemberGradeGo, (_isTeamMember && !_m_wTeamMemberInfo.IsAI));
            ALUGUICommon.setGameObjEnable(wnd.txtEnemyMemberName, (!_isTeamMember && !_m_wTeamMemberInfo.IsAI));
            ALUGUICommon.setGameObjEnable(wnd.enemyTeamMemberGradeGo, (!_isTeamMember && !_m_wTeamMemberInfo.IsAI));

            // Voice icons need all of these: the member has voice enabled, is on the player's
            // team, the caller asks for voice, the member is human, and the global config does not
            // disable voice.
            _m_bIsShowVoice = _m_wTeamMemberInfo.isEnableVoice && _isTeamMember && _isShowVoice && !_m_wTeamMemberInfo.IsAI && !WCGSingleton<WCGRefCoreMgr>.instance.general.disableVoice;
            if(null != wnd.GoEnableVOice){
                ALUGUICommon.setGameObjEnable(wnd.GoEnableVOice, _m_bIsShowVoice);
            }
            // With the microphone on only GoMicroOn shows; with only the speaker on GoSpeakerOn
            // shows; with both off GoMicroOff shows. GoSpeakerOff is always hidden.
            if (_m_bIsShowVoice && null != wnd.GoSpeakerOn)
            {
                ALUGUICommon.setGameObjEnable(wnd.GoSpeakerOn, _m_wTeamMemberInfo.IsSpeakerOn && !_m_wTeamMemberInfo.IsMicroOn);
            }
            if (_m_bIsShowVoice && null != wnd.GoSpeakerOff)
            {
                ALUGUICommon.setGameObjEnable(wnd.GoSpeakerOff, false);
            }
            if (_m_bIsShowVoice && null != wnd.GoMicroOn)
            {
                ALUGUICommon.setGameObjEnable(wnd.GoMicroOn, _m_wTeamMemberInfo.IsMicroOn);
            }
            if (_m_bIsShowVoice && null != wnd.GoMicroOff)
            {
                ALUGUICommon.setGameObjEnable(wnd.GoMicroOff, (!_m_wTeamMemberInfo.IsMicroOn && !_m_wTeamMemberInfo.IsSpeakerOn));
            }

            // While the local player is in a custom team, the leader's ready marker shows whether
            // the leader has a lineup instead of the IsReady value set above.
            if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerTeamStateMachine.curState.state == EWCGUserTeamState.CUSTOM_TEAMING && _m_wTeamMemberInfo.IsTeamLeader)
            {
                ALUGUICommon.setGameObjEnable(wnd.isReadGo, _m_wTeamMemberInfo.hasLineup());
            }
        }
        else {
            // The empty-seat layout shows the vacancy marker and the invite button, and Add Robot
            // only for a leader whose caller allows it.
            ALUGUICommon.setGameObjEnable(wnd.goTeamMember, false);
            ALUGUICommon.setGameObjEnable(wnd.btnChange, false);
            ALUGUICommon.setGameObjEnable(wnd.isReadGo, false);
            ALUGUICommon.setGameObjEnable(wnd.btnKick, false);
            ALUGUICommon.setGameObjEnable(wnd.btnSwitchPos, !_m_bIsSelf && _isSwitchBtn);
            ALUGUICommon.setGameObjEnable(wnd.goTeamLeaderTag, false);
            ALUGUICommon.setGameObjEnable(wnd.GoDisableTeamLineup, false);
            ALUGUICommon.setGameObjEnable(wnd.GoEnableTeamLineup, false);

            // While the local player is watching as audience, the team backgrounds keep their
            // current state.
            if (!WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsSelfAudience)
            {
                ALUGUICommon.setGameObjEnable(wnd.GoSelfTeamBg, _isTeamMember);
                ALUGUICommon.setGameObjEnable(wnd.GoOtherTeamBg, !_isTeamMember);
            }
            ALUGUICommon.setGameObjEnable(wnd.selfPlayerShowsGo, _m_bIsSelf);
            ALUGUICommon.setGameObjEnable(wnd.btnAddRobot, _isSelfTeamLeader && _isAddRobotBtn);
            ALUGUICommon.setGameObjEnable(wnd.GoRobotSelect, false);
            ALUGUICommon.setGameObjEnable(wnd.GoVacancy, true);
            ALUGUICommon.setGameObjEnable(wnd.btnInvite, true);
            ALUGUICommon.setGameObjEnable(wnd.GoEnemyMemberIcon, !_isTeamMember);
            ALUGUICommon.setGameObjEnable(wnd.txtTeamMemberName, false);
            ALUGUICommon.setGameObjEnable(wnd.teamMemberGradeGo, false);
            ALUGUICommon.setGameObjEnable(wnd.txtEnemyMemberName, false);
            ALUGUICommon.setGameObjEnable(wnd.enemyTeamMemberGradeGo, false);

            // Voice is always hidden on empty seats.
            _m_bIsShowVoice = false;
            ALUGUICommon.setGameObjEnable(wnd.GoEnableVOice, false);
        }
    }

    /// <summary>
    /// Runs only while shown and only for robot info, and refreshes the race selector alone; the
    /// level label is left unchanged.
    /// </summary>
    public void onChangeRobotSetting(WCGTeamMemberInfo _info) {
        if (null == wnd || !isShow || _info == null || !_info.IsAI) {
            return;
        }
        if (_m_wRaceSelectWnd != null) {
            _m_wRaceSelectWnd.setSelect(_info);
        }
    }

    /// <summary>
    /// Filled from the lineup's ActorList.
    /// </summary>
    private WCGGGUIWndTeamLineupGrid _m_wArmsGrid;
    /// <summary>
    /// Filled from the lineup's HeroList.
    /// </summary>
    private WCGGGUIWndTeamLineupGrid _m_wHearGrid;
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    private WCGGGUIWndGradeIcon _m_wTeamMemberGradesIcon;
    private WCGGGUIWndGradeIcon _m_wEnemyMemberGradesIcon;

    private WCGGGUIWndSelectRace _m_wRaceSelectWnd;
    private WCGGGUIWndSelectDifficulty _m_wDifficultySelectWnd;

    /// <summary>
    /// Whether the shown member is on the player's own team; set in setTeamMemberInfo and read by
    /// _setView.
    /// </summary>
    private bool _m_bIsTeamMember;
    /// <summary>
    /// True when the shown member's UID equals the local player's UID.
    /// </summary>
    private bool _m_bIsSelf;
    /// <summary>
    /// Result of the last voice visibility decision in _setView.
    /// </summary>
    private bool _m_bIsShowVoice;

    private WCGTeamMemberInfo _m_wTeamMemberInfo;

    private System.Action _m_aChangeDelegate;
    private System.Action<WCGTeamMemberInfo> _m_aKickDelegate;
    private System.Action _m_aSwitchPosDelegate;
    private System.Action _m_aAddRobotDelegate;
    private System.Action _m_aInviteDelegate;
    private System.Action<WCGTeamMemberInfo> _m_aViewDetailDelegate;
    private System.Action<long,EWCGDifficulty> _m_aChangeRobotLevelorRace;

    /// <summary>
    /// Set by a matching speaker-on event and cleared by the matching off event, so the speaking
    /// animation starts once per speaking period.
    /// </summary>
    private bool _m_bTempIsSpeaking;
	
}

/// <summary>
/// Dialog with one button that shows a translated waiting message and hides itself when the button
/// is clicked.
/// </summary>
public class WCGGGUIWndWaitingAgree : _AWCGGGUIBasicWnd<WCGPGUIMonoMesItem_OneBtn>
{
    // Singleton pattern implementation
    protected WCGGGUIWndWaitingAgree() : base(GarvaFen.EALUIWndLayer.NORMAL) {}
    /// <summary>
    /// Created when the class is first used; the getter builds a new one only if the field is null.
    /// </summary>
    private static WCGGGUIWndWaitingAgree _g_instance = new WCGGGUIWndWaitingAgree();
    public static WCGGGUIWndWaitingAgree instance
    {
        get
        {
            if(_g_instance == null)
            {
                _g_instance = new WCGGGUIWndWaitingAgree();
            }
            return _g_instance;
        }
    }

    // Properties
    protected override string _monoAssetPath { get { return WCGPGUIMonoMesItem_OneBtn.assetPath; } }
    protected override string _monoObjName { get { return WCGPGUIMonoMesItem_OneBtn.objName; } }
    /// <summary>
    /// Loads the dialog's view through the platform resource core.
    /// </summary>
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGPlatResCore.instance; } }

    #region Overriding methods

        protected override void _onShowWnd()
        {
            // Do nothing currently
        }

        protected override void _onHideWnd()
        {
            // Do nothing currently
        }

        protected override void _onReset()
        {
            // Do nothing currently
        }

        protected override void _onDiscard()
        {
            // Do nothing currently
        }

        /// <summary>
        /// Fills both labels from translation keys and binds the button; if the view is missing,
        /// nothing is set.
        /// </summary>
        protected override void _onWndInitDone()
        {
            if(null == wnd)
            {
                return;
            }
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.textLabel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*waitingagree"));
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.btnTxt, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*ok"));
            GarvaFen.ALUGUICommon.combineBtnClick(wnd.btn, _clickBtn);
        }

    #endregion

    #region Utility methods

        /// <summary>
        /// Only hides the dialog, so the same instance and its labels are reused the next time it
        /// is shown.
        /// </summary>
        private void _clickBtn(GameObject _go)
        {
            hideWnd();
        }

    #endregion
}
