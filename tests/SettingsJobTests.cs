using System.Collections.Generic;
using GarvaFen;
using WCG.Servers;
using Xunit;
using ZALSALIO.p010_BattleOp;
using Peer = CustomBattleJobTests.Peer;

/// <summary>
/// The settings' tabs beside the basic one (CardsJobTests), each from the program's start: the top
/// bar's settings button, the tab, the player's taps on its window and what the server or the
/// platform keeps: the push switches, the battle quick messages (used by the next battle), the
/// feedback, and the platform's user center on a phone build.
/// </summary>
[Collection("EngineLoop")]
public class SettingsJobTests
{
    /// <summary>
    /// The tabs shown on the PC build: the video tab never, the user center's not without a
    /// platform sign-in, the feedback's as the general row allows. The push tab: the switch of all
    /// pushes shows the kinds' switches; two of them turned on, then all turned off (the kinds
    /// kept), are the account's push setting; the tab shown again reads it back.
    /// </summary>
    [Fact]
    public void PushSwitchesAreKeptInTheAccountsPushSetting()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("pusher");
            _openSettings(_game);
            Assert.False(GameRun.isShown(_tab(EWCGSettingsType.VIDEO)));
            Assert.False(GameRun.isShown(_tab(EWCGSettingsType.USER_CENTER)));
            Assert.True(GameRun.isShown(_tab(EWCGSettingsType.FEED_BACK)));

            GameRun.tap(_tab(EWCGSettingsType.PUSH).clickBtn);
            _game.runUntil(() => WCGGGUIWndSettingsPush.instance.isShow);
            WCGGGUIMonoSettingsPush push = WCGGGUIWndSettingsPush.instance.wnd;
            Assert.False(push.subSettingsRoot.activeSelf);
            GameRun.tap(_switch(push, EWCGLocalPushContentType.ALL).closingStateGO);
            Assert.True(push.subSettingsRoot.activeSelf);
            _game.runUntil(() => 2 == _pushSetting(_game, account));
            GameRun.tap(_switch(push, EWCGLocalPushContentType.ACTIVITY_OPEN).closingStateGO);
            _game.runUntil(() => 6 == _pushSetting(_game, account));
            GameRun.tap(_switch(push, EWCGLocalPushContentType.DAILY_TASK).closingStateGO);
            _game.runUntil(() => (6 | 1 << 10) == _pushSetting(_game, account));
            GameRun.tap(_switch(push, EWCGLocalPushContentType.ALL).openingStateGO);
            Assert.False(push.subSettingsRoot.activeSelf);
            _game.runUntil(() => (4 | 1 << 10) == _pushSetting(_game, account));

            GameRun.tap(_tab(EWCGSettingsType.BASIC).clickBtn);
            _game.runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow && !WCGGGUIWndSettingsPush.instance.isShow);
            GameRun.tap(_tab(EWCGSettingsType.PUSH).clickBtn);
            _game.runUntil(() => WCGGGUIWndSettingsPush.instance.isShow);
            Assert.Equal(0f, _switch(push, EWCGLocalPushContentType.ALL).openingStateGO.transform.localScale.x);
            Assert.Equal(1f, _switch(push, EWCGLocalPushContentType.ACTIVITY_OPEN).openingStateGO.transform.localScale.x);
            Assert.Equal(0f, _switch(push, EWCGLocalPushContentType.ACTIVITY_OVER).openingStateGO.transform.localScale.x);
        });
    }

    /// <summary>
    /// The quick message tab shows the account's quick messages (1, 2, 3 of 4 slots). Changed: a
    /// message already kept is not taken twice; 1 and 3 removed and 4 taken into the first empty
    /// slot, the confirmed list (4, 2) is the account's, and the next battle's communication
    /// window offers just those, whose first reaches the rival.
    /// </summary>
    [Fact]
    public void EditedQuickMessagesAreTheNextBattlesOnes()
    {
        GameRun.play(_game =>
        {
            Account account = _game.createAccountWithLineup("editor", true);
            lock (_game.servers.world.lockObj)
                account.battleQuickMessages.AddRange(new long[] { 1, 2, 3 });
            _game.login("editor");
            _openSettings(_game);
            GameRun.tap(_tab(EWCGSettingsType.QUICK_MSG).clickBtn);
            _game.runUntil(() => WCGGGUIWndEditQuickMessage.instance.isShow);
            WCGGGUIMonoEditQuickMessage edit = WCGGGUIWndEditQuickMessage.instance.wnd;
            Assert.Equal(new[] { "#*quick_message_1", "#*quick_message_2", "#*quick_message_3", "" }, _slots(edit).ConvertAll(_s => _s.txtMessage.text));

            GameRun.tap(edit.btnChange);
            GameRun.tap(edit.monoTabList[1].monoTab.btnSelect);
            List<WCGGGUIMonoCommonSelectButton> defense = GameRun.shownCells(edit.monoQuickMessageGrid);
            Assert.Equal(new[] { "#*quick_message_3", "#*quick_message_4" }, defense.ConvertAll(_m => _m.txtTogBg.text));
            GameRun.tap(defense[0].btnSelect);
            Assert.Equal("", _slots(edit)[3].txtMessage.text);
            GameRun.tap(_slots(edit)[0].btnRemove);
            GameRun.tap(_slots(edit)[2].btnRemove);
            GameRun.tap(defense[1].btnSelect);
            Assert.Equal(new[] { "#*quick_message_4", "#*quick_message_2", "", "" }, _slots(edit).ConvertAll(_s => _s.txtMessage.text));
            GameRun.tap(edit.btnConfirm);
            _game.runUntil(() => null == WCGSingleton<WCGBattleCommunicationMgr>.instance.quickMessageList[2]);
            lock (_game.servers.world.lockObj)
                Assert.Equal(new long[] { 4, 2 }, account.battleQuickMessages);
            Assert.Equal(new[] { "#*quick_message_4", "#*quick_message_2", "", "" }, _slots(edit).ConvertAll(_s => _s.txtMessage.text));
            GameRun.tap(WCGGGUIWndSettings.instance.wnd.returnBtn);
            _game.runUntil(() => !WCGGGUIWndSettings.instance.isShow);

            using (Peer peer = BattleScreenJobTests._fightRanked(_game))
            {
                GameRun.tap(WCGGGUIWndBattleTopBar.instance.wnd.monoCommunication.btnSelect);
                _game.runUntil(() => GameRun.isShown(WCGGGUIWndBattleCommunication.instance.wnd));
                List<WCGGGUIMonoCommonSelectButton> offered = GameRun.shownCells(WCGGGUIWndBattleCommunication.instance.wnd.monoQuickMessageGrid);
                Assert.Equal(new[] { "#*quick_message_4", "#*quick_message_2" }, offered.ConvertAll(_m => _m.txtTogBg.text));
                GameRun.tap(offered[0].btnSelect);
                Assert.Equal(4, peer.waitFor<ZALSALIO_010_039_OnBattleQuickMessage>(_game).getMessageId());
            }
        });
    }

    /// <summary>
    /// The feedback tab: with a way of contact chosen (the second of two) and the contact typed
    /// but no text, the commit is refused with its warning; with the text it goes to the server,
    /// which keeps it, and the settings close with the thanks.
    /// </summary>
    [Fact]
    public void FeedbackIsCommittedOnceItHasItsText()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("critic");
            _openSettings(_game);
            GameRun.tap(_tab(EWCGSettingsType.FEED_BACK).clickBtn);
            _game.runUntil(() => WCGGGUIWndSettingsFeedback.instance.isShow);
            WCGGGUIMonoSettingsFeedback feedback = WCGGGUIWndSettingsFeedback.instance.wnd;
            Assert.False(feedback.canCommitBtn.activeSelf);
            GameRun.tap(feedback.contactList[0].clickBtn);
            GameRun.tap(feedback.contactList[1].clickBtn);
            Assert.False(feedback.contactList[0].selectedGO.activeSelf);
            Assert.True(feedback.contactList[1].selectedGO.activeSelf);
            _type(feedback.contactInput, "555-0100");
            Assert.False(feedback.canCommitBtn.activeSelf);
            GameRun.tap(feedback.cannotCommitBtn);
            Assert.Equal("Please enter your feedback.", WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            Assert.True(feedback.warningAnim.IsPlaying("content_black"));

            _type(feedback.contentInput, "The map is too small.");
            Assert.True(feedback.canCommitBtn.activeSelf);
            GameRun.tap(feedback.canCommitBtn);
            _game.runUntil(() => !WCGGGUIWndSettings.instance.isShow);
            Assert.Equal("Thank you for your feedback.", WCGGGUIWndCenterTips.instance.wnd.txtInfoObj.text.text);
            _game.runUntil(() => { lock (_game.servers.world.lockObj) return 1 == account.feedbacks.Count; });
            lock (_game.servers.world.lockObj)
            {
                Assert.Equal(2, account.feedbacks[0].getContact_id());
                Assert.Equal("555-0100", account.feedbacks[0].getContact_string());
                Assert.Equal("The map is too small.", account.feedbacks[0].getDesc());
            }
        });
    }

    /// <summary>
    /// On a phone build the platform's sign-in gives its user center's entries: the user center
    /// tab shows a row per entry, and a row tapped opens that entry on the platform.
    /// </summary>
    [Fact]
    public void UserCenterOpensThePlatformsEntries()
    {
        GameRun.playOnDevice(_game =>
        {
            Account account = _game.signIn();
            _game.runUntil(() => 2 == WCGSingleton<WCGSDKDataMgr>.instance.sdkUserCenterMsgList.Count);
            _openSettings(_game);
            GameRun.tap(_tab(EWCGSettingsType.USER_CENTER).clickBtn);
            _game.runUntil(() => WCGGGUIWndSDKUserCenter.instance.isShow);
            List<WCGGGUIMonoSDKUserCenterGridItem> rows = GameRun.shownCells(WCGGGUIWndSDKUserCenter.instance.wnd.userCenterGrid);
            Assert.Equal(new[] { "Account center", "Customer service" }, rows.ConvertAll(_r => _r.txtItemName.text));
            GameRun.tap(rows[1].btnClickItem);
            _game.runUntil(() => 1 == PlatformSDK.SDKAccounts.userCenterOpened.Count);
            Assert.Equal("#*sdk_usercenter_service", PlatformSDK.SDKAccounts.userCenterOpened[0].Value);
            Assert.Equal(account.userName, PlatformSDK.SDKAccounts.userCenterOpened[0].Key.ToString());

            GameRun.tap(WCGGGUIWndSDKUserCenter.instance.wnd.btnBack);
            _game.runUntil(() => !WCGGGUIWndSettings.instance.isShow);
        });
    }

    /// <summary>
    /// The top bar's settings button: the settings on their basic tab.
    /// </summary>
    static void _openSettings(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.settingsBtn);
        _game.runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow);
    }

    static WCGGGUIMonoSettingsTab _tab(EWCGSettingsType _type)
    {
        return WCGGGUIWndSettings.instance.wnd.tabList.Find(_t => _type == _t.type);
    }

    static WCGGGUIMonoCommonDoubleSwitch _switch(WCGGGUIMonoSettingsPush _push, EWCGLocalPushContentType _type)
    {
        return _push.switchList.Find(_s => _type == _s.switchType);
    }

    /// <summary>
    /// The account's push setting once the client holds the same (the next switch starts from it).
    /// </summary>
    static long _pushSetting(GameRun _game, Account _account)
    {
        long kept;
        lock (_game.servers.world.lockObj)
            kept = _account.getParam((int)EWCGPlayerParam.PUSH_SETTING);
        return kept == WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.PUSH_SETTING] ? kept : -1;
    }

    static List<WCGGGUIMonoSelectedQuickMessageItem> _slots(WCGGGUIMonoEditQuickMessage _edit)
    {
        return GameRun.shownCells(_edit.monoSelectedGrid);
    }

    /// <summary>
    /// The text typed into the field and the field left, as the keyboard ends the edit.
    /// </summary>
    static void _type(UnityEngine.UI.InputField _field, string _text)
    {
        _field.text = _text;
        _field.onEndEdit.Invoke(_text);
    }
}
