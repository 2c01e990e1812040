using UnityEngine;
using GarvaFen;

/// <summary>
/// Mailbox: the list of the mail manager's mails, and the detail of the mail being read (the
/// reward panel for a reward mail, the plain panel otherwise). Opening a row asks the manager to
/// read the mail, which calls showEmail once its details are known.
/// </summary>
public class WCGGGUIWndEmail : _AWCGGGUIBasicWnd<WCGGGUIMonoEmail>
{
    private static WCGGGUIWndEmail _g_instance = new WCGGGUIWndEmail();

    private WCGGGUIWndEmailGrid _m_wEmailGrid;
    private WCGGGUIWndRewardEmailDetail _m_wRewardEmailDetail;
    private WCGGGUIWndNormalEmailDetail _m_wNormalEmailDetail;
    /// <summary>
    /// The mail whose detail is open; null while none is.
    /// </summary>
    private LANRARIAEmailInfo _m_eiCurEmailInfo;

    protected WCGGGUIWndEmail() : base(EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndEmail instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndEmail();
            }
            return _g_instance;
        }
    }

    public LANRARIAEmailInfo CurEmailInfo
    {
        get { return _m_eiCurEmailInfo; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoEmail.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoEmail.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Each showing starts with no mail open and the list rebuilt from the manager.
        _hideEmailDetail();

        WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction += _onEmailRemove;

        if (_m_wEmailGrid != null)
        {
            _m_wEmailGrid.showWnd();
            _m_wEmailGrid.initEmailInfo();
        }
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction -= _onEmailRemove;
        _hideEmailDetail();
    }

    protected override void _onReset()
    {
        if (_m_wEmailGrid != null)
        {
            _m_wEmailGrid.resetWnd();
        }
        if (_m_wRewardEmailDetail != null)
        {
            _m_wRewardEmailDetail.resetWnd();
        }
        if (_m_wNormalEmailDetail != null)
        {
            _m_wNormalEmailDetail.resetWnd();
        }
        _m_eiCurEmailInfo = null;
    }

    protected override void _onDiscard()
    {
        WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction -= _onEmailRemove;

        if (_m_wEmailGrid != null)
        {
            _m_wEmailGrid.discard();
        }
        _m_wEmailGrid = null;

        if (_m_wRewardEmailDetail != null)
        {
            _m_wRewardEmailDetail.discard();
        }
        _m_wRewardEmailDetail = null;

        if (_m_wNormalEmailDetail != null)
        {
            _m_wNormalEmailDetail.discard();
        }
        _m_wNormalEmailDetail = null;

        _m_eiCurEmailInfo = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.emailGridMono != null)
        {
            _m_wEmailGrid = new WCGGGUIWndEmailGrid(wnd.emailGridMono);
        }
        // The detail panels start hidden; showEmail opens one of them.
        if (wnd.rewardEmailDetailMono != null)
        {
            _m_wRewardEmailDetail = new WCGGGUIWndRewardEmailDetail(wnd.rewardEmailDetailMono);
            _m_wRewardEmailDetail.hideWnd();
        }
        if (wnd.normalEmailDetailMono != null)
        {
            _m_wNormalEmailDetail = new WCGGGUIWndNormalEmailDetail(wnd.normalEmailDetailMono);
            _m_wNormalEmailDetail.hideWnd();
        }

        ALUGUICommon.combineBtnClick(wnd.quickAccessBtn, _onClickQuickAccessBtn);
        ALUGUICommon.combineBtnClick(wnd.quickDeleteBtn, _onClickQuickDeleteBtn);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.returnBtn, _onClickCloseBtn);
    }

    /// <summary>
    /// Opens the detail of a mail whose details have been read: reward mails in the reward panel,
    /// the others in the plain panel. The row of the mail is marked selected.
    /// </summary>
    public void showEmail(LANRARIAEmailInfo _emailInfo)
    {
        if (null == wnd || null == _emailInfo)
        {
            return;
        }

        _m_eiCurEmailInfo = _emailInfo;

        if (_emailInfo.IsRewardEmail)
        {
            if (_m_wNormalEmailDetail != null)
            {
                _m_wNormalEmailDetail.hideWnd();
            }
            if (_m_wRewardEmailDetail != null)
            {
                _m_wRewardEmailDetail.init(_emailInfo);
            }
        }
        else
        {
            if (_m_wRewardEmailDetail != null)
            {
                _m_wRewardEmailDetail.hideWnd();
            }
            if (_m_wNormalEmailDetail != null)
            {
                _m_wNormalEmailDetail.init(_emailInfo);
            }
        }

        if (_m_wEmailGrid != null)
        {
            _m_wEmailGrid.chgUnReadShow(false);
            _m_wEmailGrid.chgSelectShowList(_emailInfo.EmailID);
        }
    }

    private void _hideEmailDetail()
    {
        _m_eiCurEmailInfo = null;

        if (_m_wRewardEmailDetail != null)
        {
            _m_wRewardEmailDetail.hideWnd();
        }
        if (_m_wNormalEmailDetail != null)
        {
            _m_wNormalEmailDetail.hideWnd();
        }
    }

    /// <summary>
    /// The open mail is gone (deleted or its reward taken): the list shows its "nothing open" hint
    /// again. The detail panels close themselves on the same event.
    /// </summary>
    private void _onEmailRemove(long _emailID)
    {
        if (_m_eiCurEmailInfo == null || _m_eiCurEmailInfo.EmailID != _emailID)
        {
            return;
        }

        _m_eiCurEmailInfo = null;
        if (_m_wEmailGrid != null)
        {
            _m_wEmailGrid.chgUnReadShow(true);
        }
    }

    private void _onClickQuickAccessBtn(GameObject _go)
    {
        WCGSingleton<LANRARIAEmailMgr>.instance.getAllReward();
    }

    private void _onClickQuickDeleteBtn(GameObject _go)
    {
        WCGSingleton<LANRARIAEmailMgr>.instance.quickDelEmail();
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }
}
