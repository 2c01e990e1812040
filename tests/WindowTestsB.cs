/*
 * Tests, run in the EngineLoop collection, for the lobby mailbox window and the window queue. The
 * mail tests fill the mail manager singleton with three briefs, load and show the email window,
 * and then check the grid rows, the detail panel and the unread count. Each mail test empties the
 * manager in finally so that later tests start with no mail. The queue test drives the queue
 * manager singleton through adds and escape rollbacks with nodes that log each call, then checks
 * the order of enter, quit and refused-back calls.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Windows of the lobby the jobs rest on: the mailbox lists the mails the mail manager holds and
/// opens the one read, and the window queue decides which screens close and which come back.
/// </summary>
[Collection("EngineLoop")]
public class WindowTestsB
{
    /// <summary>
    /// Builds a mail brief with a fixed sender. A read mail gets a read time 10 after its creation
    /// and an unread one gets zero, and every brief's expire time is 86400 past its create time.
    /// </summary>
    static Common.ZALSALIO_MailBrief _brief(long _id, string _title, bool _read, long _createTime)
    {
        Common.ZALSALIO_MailBrief _mail = new Common.ZALSALIO_MailBrief();
        _mail.setSId(_id);
        _mail.setTitle(_title);
        _mail.setSenderName("system");
        _mail.setReadTime(_read ? _createTime + 10 : 0);
        _mail.setCreateTime(_createTime);
        _mail.setExpireTime(_createTime + 86400);
        return _mail;
    }

    /// <summary>
    /// Empties the manager before adding mails, so no mail from an earlier test reaches the list.
    /// The create times (1000, 3000, 2000) differ from the add order, so the list order shows a
    /// sort. Callers must discard the window and clear the manager afterwards.
    /// </summary>
    static WCGGGUIWndEmail _openMailbox()
    {
        GameRun.startMain();
        WCGSingleton<LANRARIAEmailMgr>.instance.clear();
        // Ids 11 to 13; only mail 12 is marked read.
        WCGSingleton<LANRARIAEmailMgr>.instance.addNewEmail(_brief(11, "old unread", false, 1000));
        WCGSingleton<LANRARIAEmailMgr>.instance.addNewEmail(_brief(12, "read", true, 3000));
        WCGSingleton<LANRARIAEmailMgr>.instance.addNewEmail(_brief(13, "new unread", false, 2000));

        WCGGGUIWndEmail _wnd = WCGGGUIWndEmail.instance;
        _wnd.load();
        // One frame runs before the window object is checked, because the test expects load to
        // have filled it by then.
        EngineLoop.runFrame(0.02f);
        Assert.NotNull(_wnd.wnd);
        _wnd.showWnd();
        return _wnd;
    }

    [Fact]
    public void MailboxListsTheManagersMailsUnreadAndNewestFirst()
    {
        WCGGGUIWndEmail _wnd = _openMailbox();
        try
        {
            List<WCGGGUIMonoEmailItem> _rows = GameRun.shownCells(_wnd.wnd.emailGridMono);
            // Unread mails come first, newest first among them: 2000 comes before 1000. The read
            // mail comes last even though its time, 3000, is the newest overall.
            Assert.Equal(new[] { "new unread", "old unread", "read" }, _rows.ConvertAll(r => r.emailTitleText.text));
            Assert.Equal(new[] { true, true, false }, _rows.ConvertAll(r => r.unReadGoList[0].activeSelf));
            Assert.False(_wnd.wnd.emailGridMono.noEmailShowGOList[0].activeSelf);
            Assert.True(_wnd.wnd.emailGridMono.haveEmailShowGOList[0].activeSelf);
            // No mail is selected until one is read.
            Assert.Null(_wnd.CurEmailInfo);

            // A mail the manager drops (deleted or its reward taken) leaves the list at once.
            WCGSingleton<LANRARIAEmailMgr>.instance.removeEmail(11);
            // A frame runs before the grid is checked again.
            EngineLoop.runFrame(0.02f);
            Assert.Equal(new[] { "new unread", "read" }, GameRun.shownCells(_wnd.wnd.emailGridMono).ConvertAll(r => r.emailTitleText.text));
        }
        finally
        {
            _wnd.discard();
            WCGSingleton<LANRARIAEmailMgr>.instance.clear();
        }
    }

    [Fact]
    public void ReadingAMailOpensItsDetailAndClearsItsUnreadMark()
    {
        WCGGGUIWndEmail _wnd = _openMailbox();
        try
        {
            // Details for mail 13 with one parameter. The expected body "Hello hero" shows the
            // parameter filled into {0}.
            Common.ZALSALIO_MailDetails _details = new Common.ZALSALIO_MailDetails();
            _details.setSId(13);
            _details.setContent("Hello {0}");
            _details.setContentParams(new List<string> { "hero" });
            WCGSingleton<LANRARIAEmailMgr>.instance.setEmailRead(_details);

            // Only the manager is told of the read, with no click on the window, yet the open
            // window selects mail 13 and shows it.
            Assert.Equal(13, _wnd.CurEmailInfo.EmailID);
            Assert.True(_wnd.wnd.normalEmailDetailMono.gameObject.activeSelf);
            // The normal panel shows and the reward panel stays hidden for details that set no
            // reward.
            Assert.False(_wnd.wnd.rewardEmailDetailMono.gameObject.activeSelf);
            Assert.Equal("new unread", _wnd.wnd.normalEmailDetailMono.titleText.text);
            Assert.Equal("Hello hero", _wnd.wnd.normalEmailDetailMono.emailInfoText.text);

            WCGGGUIMonoEmailItem _row = GameRun.shownCells(_wnd.wnd.emailGridMono).Find(r => r.emailTitleText.text == "new unread");
            Assert.False(_row.unReadGoList[0].activeSelf);
            Assert.True(_row.selectShowList[0].activeSelf);
            // Two mails were unread; reading 13 leaves only mail 11.
            Assert.Equal(1, WCGSingleton<LANRARIAEmailMgr>.instance.NotReadEmailNum);
        }
        finally
        {
            _wnd.discard();
            WCGSingleton<LANRARIAEmailMgr>.instance.clear();
        }
    }

    /// A queue node that records what the queue asks of it.
    class LogNode : WCGUIQueueBaseNode
    {
        readonly List<string> _m_lLog;
        readonly string _m_sName;
        /// <summary>
        /// These flags hold the values the overrides below return.
        /// </summary>
        readonly bool _m_bCanEsc, _m_bAutoRemove, _m_bEnterLast, _m_bRoot;

        /// <summary>
        /// The stage is always MAIN; root defaults to false.
        /// </summary>
        public LogNode(List<string> _log, string _name, EWCGUIQueueNodeType _type, bool _canEsc, bool _autoRemove, bool _enterLast, bool _root = false)
            : base(EWCGUIQueueStageType.MAIN, _type)
        {
            _m_lLog = _log;
            _m_sName = _name;
            _m_bCanEsc = _canEsc;
            _m_bAutoRemove = _autoRemove;
            _m_bEnterLast = _enterLast;
            _m_bRoot = _root;
        }

        public override bool isRootNode { get { return _m_bRoot; } }
        public override bool IsCanRollBackQuit { get { return _m_bCanEsc; } }
        public override bool NeedAutoRemove { get { return _m_bAutoRemove; } }
        public override bool NeedEnterLastNode { get { return _m_bEnterLast; } }
        public override bool isEnable { get { return true; } }
        public override void EnterNode() { _m_lLog.Add("enter " + _m_sName); }
        public override void QuitNode() { _m_lLog.Add("quit " + _m_sName); }
        public override void onCannotEscBack() { _m_lLog.Add("noEsc " + _m_sName); }
        public override void onRollBackQuit() { }
        public override void onCloseQuit() { }
        public override WCGUIQueueBaseNode makeParentNode() { return null; }
    }

    [Fact]
    public void QueueStacksPopupsDropsThemForAScreenAndReturnsToTheScreenBelowOnBack()
    {
        GameRun.startMain();
        List<string> _log = new List<string>();
        WCGGUIQueueMgr _queue = WCGSingleton<WCGGUIQueueMgr>.instance;
        _queue.Clear();

        // Lobby: a MAIN root that refuses back. Popup: an ADDITION node that allows back and is
        // removed automatically. Mailbox: a MAIN node that allows back.
        LogNode _lobby = new LogNode(_log, "lobby", EWCGUIQueueNodeType.MAIN, false, false, true, true);
        LogNode _popup = new LogNode(_log, "popup", EWCGUIQueueNodeType.ADDITION, true, true, false);
        LogNode _mailbox = new LogNode(_log, "mailbox", EWCGUIQueueNodeType.MAIN, true, false, true);

        _queue.AddNode(_lobby);
        // A popup stacks on the lobby, which stays as it is.
        _queue.AddNode(_popup);
        Assert.Same(_popup, _queue._lastNode);
        // A screen drops the popup first, then the views above the lobby, and is entered.
        _queue.AddNode(_mailbox);
        Assert.Equal(new[] { "enter lobby", "enter popup", "quit popup", "enter mailbox" }, _log);

        // Back leaves the screen and enters the lobby again; the lobby itself refuses back.
        _log.Clear();
        // The first back quits the mailbox and re-enters the lobby. The second reaches the lobby,
        // which refuses back, so onCannotEscBack logs "noEsc".
        _queue.DoUIRollBackByEsc();
        _queue.DoUIRollBackByEsc();
        Assert.Equal(new[] { "quit mailbox", "enter lobby", "noEsc lobby" }, _log);
        Assert.Same(_lobby, _queue._lastNode);

        // The lobby, being the root, drops the whole queue when it is added again, without
        // quitting the screens it drops.
        _log.Clear();
        _queue.AddNode(_mailbox);
        // Re-adding the root logs only "enter lobby", with no "quit mailbox".
        _queue.AddNode(_lobby);
        _queue.DoUIRollBackByEsc();
        Assert.Equal(new[] { "enter mailbox", "enter lobby", "noEsc lobby" }, _log);
        // Empties the singleton queue so its nodes do not carry into other tests.
        _queue.Clear();
    }
}
