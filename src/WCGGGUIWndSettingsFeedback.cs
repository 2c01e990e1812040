/*
 * Runs the feedback form window, a lazily created singleton that lets the player pick a contact
 * type, fill in contact and content fields and submit. On init, it wraps each non-null contact
 * icon. Icon clicks come back through `_onClickContactItem`, which keeps one current selection.
 * Ending an edit in either input, or changing the selection, recomputes `canCommit` and shows
 * either the enabled or the disabled commit button. Both commit buttons call the same handler,
 * which revalidates with warnings and sends a quick-feedback message only when the selection and
 * both fields are filled. After sending, it shows a thanks tip and rolls the UI back.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndSettingsFeedback : _AWCGGGUIBasicWnd<WCGGGUIMonoSettingsFeedback>
{
    /// <summary>
    /// Wrappers for the contact icons in view order. They are rebuilt on each init and discarded
    /// and nulled on discard.
    /// </summary>
    private List<WCGGGUIWndSettingsFeedbackIcon> _m_lContactList = null;
    /// <summary>
    /// The single selected contact icon, or null before the first pick. `canCommit` needs it, and
    /// it supplies the id sent with feedback.
    /// </summary>
    private WCGGGUIWndSettingsFeedbackIcon _m_wCurSelect = null;
    private static WCGGGUIWndSettingsFeedback _m_gInstance = null;
    //----------------------------------------------------------
    public WCGGGUIWndSettingsFeedback(EALUIWndLayer _layer)
        : base(_layer)
    {

    }
    //----------------------------------------------------------
    public static WCGGGUIWndSettingsFeedback instance
    {
        get
        {
            if (null == _m_gInstance)
            {
                _m_gInstance = new WCGGGUIWndSettingsFeedback(EALUIWndLayer.NORMAL);
            }

            return _m_gInstance;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoSettingsFeedback.assetPath;
        }
    }
    //---------------------------------------------------------------
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoSettingsFeedback.objName;
        }
    }
    //---------------------------------------------------------------
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    //-------------------------------------------------------------
    protected override void _onDiscard()
    {
        // Discards every icon wrapper, then drops the list, so a later init builds a fresh one.
        if (null != _m_lContactList)
        {
            for (int index = 0; index < _m_lContactList.Count; ++index)
            {
                _m_lContactList[index].discard();
            }
            _m_lContactList.Clear();
            _m_lContactList = null;
        }

        _m_wCurSelect = null;
    }
    //---------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //----------------------------------------------------------
    protected override void _onReset()
    {

    }
    //----------------------------------------------------------
    protected override void _onShowWnd()
    {
        _init();
    }
    //----------------------------------------------------------
    void _init()
    {
        // The string argument is ignored by `_refreshCommitBtn`. An empty string is passed only to
        // satisfy the `onEndEdit` listener signature.
        _refreshCommitBtn(string.Empty);
    }
    //----------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Reuses an existing list after clearing it, so a repeated init does not duplicate icons.
        if (null != _m_lContactList)
        {
            _m_lContactList.Clear();
        }
        else
        {
            _m_lContactList = new List<WCGGGUIWndSettingsFeedbackIcon>();
        }

        WCGGGUIWndSettingsFeedbackIcon item = null;
        for (int i = 0; i < wnd.contactList.Count; ++i)
        {
            // Null entries in the view's contact list are skipped, so the wrapper list can be
            // shorter than the view list.
            if (null == wnd.contactList[i])
            {
                continue;
            }

            item = new WCGGGUIWndSettingsFeedbackIcon(wnd.contactList[i]);
            // Every icon starts unselected, matching the null `_m_wCurSelect`.
            item.setSelected(false);
            item.clickDelegate = _onClickContactItem;
            _m_lContactList.Add(item);
        }

        if (null != wnd.contactInput)
        {
            // Validity is rechecked when an edit ends, not on each keystroke.
            wnd.contactInput.onEndEdit.AddListener(_refreshCommitBtn);
        }

        if (null != wnd.contentInput)
        {
            wnd.contentInput.onEndEdit.AddListener(_refreshCommitBtn);
        }

        // Both buttons share one handler. Clicking the disabled-looking button runs
        // `canCommit(true)`, which plays the warning animation and tip.
        ALUGUICommon.combineBtnClick(wnd.cannotCommitBtn, _onClickCommitBtn);
        ALUGUICommon.combineBtnClick(wnd.canCommitBtn, _onClickCommitBtn);
    }
    //----------------------------------------------------------
    private void _refreshCommitBtn(string content)
    {
        // Exactly one of the two commit buttons is visible at a time, chosen by the same
        // `canCommit` result.
        ALUGUICommon.setGameObjEnable(wnd.cannotCommitBtn, !canCommit());

        ALUGUICommon.setGameObjEnable(wnd.canCommitBtn, canCommit());
    }
    //----------------------------------------------------------
    private void _onClickContactItem(WCGGGUIWndSettingsFeedbackIcon _contact)
    {
        if (null == _contact)
        {
            return;
        }

        // Clicking the already-selected icon changes nothing and skips the refresh.
        if (_m_wCurSelect == _contact)
        {
            return;
        }

        if (null != _m_wCurSelect)
        {
            // The icon marks itself selected before calling back, so only the previous icon needs
            // clearing here.
            _m_wCurSelect.setSelected(false);
        }
        _m_wCurSelect = _contact;

        _refreshCommitBtn(string.Empty);
    }
    //----------------------------------------------------------
    private void _onClickCommitBtn(GameObject _btn)
    {
        // Both inputs must exist, because `canCommit` and the message read their text.
        if ((null == wnd.contentInput) ||
            (null == wnd.contactInput))
        {
            return;
        }

        if (canCommit(true))
        {
            // The contact id is a long on the icon and is cast to int for the request. The content
            // text and contact text are sent as typed.
            OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack msg = WCGGSWriter_003_PlayerOp.make_036_ReqQuickFeedBack((int)_m_wCurSelect.id, wnd.contentInput.text, wnd.contactInput.text);
            WCGGSClientListener.sendMsgByLog(msg);
            string tips = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*thanks_for_feedback");
            WCGGGUIWndCenterTips.instance.showTextInfo(tips);
            // After sending, the form closes through the UI queue rollback. The entered text is
            // not cleared here.
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }
    //----------------------------------------------------------
    private bool canCommit(bool _showWarning = false)
    {
        string ani = string.Empty;
        string tips = string.Empty;
        // Checks are ordered. A missing selection or empty contact text reports the contact
        // warning first. Only when those pass does empty content report the content warning.
        if ((null == _m_wCurSelect) ||
            string.IsNullOrEmpty(wnd.contactInput.text))
        {
            ani = "connect_black";
            tips = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*qa_connect_black");
        }
        else if (string.IsNullOrEmpty(wnd.contentInput.text))
        {
            ani = "content_black";
            tips = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*qa_content_black");
        }

        // A non-empty animation name marks a failure. With `_showWarning` set, it plays that clip
        // and shows the translated tip. Either way, it returns false.
        if (!string.IsNullOrEmpty(ani))
        {
            if (_showWarning)
            {
                if (null != wnd.warningAnim)
                {
                    wnd.warningAnim.Play(ani, PlayMode.StopAll);
                }
                WCGGGUIWndCenterTips.instance.showTextInfo(tips);
            }
            return false;
        }

        return true;
    }
}
