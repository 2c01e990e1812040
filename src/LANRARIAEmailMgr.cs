using UnityEngine;
using System.Collections.Generic;
using Common;
using System;

/// <summary>
/// Mail entry; sort order puts unread mails first, then newer send time first within the same
/// state.
/// </summary>
public class LANRARIAEmailInfo:IComparable<LANRARIAEmailInfo>
{
    private long _m_lEmailID;
    private string _m_sEmailTitle;
    private string _m_sSenderName;
    private string _m_sEmailInfoKey;
    private WCGEmailState _m_eEmailState;
    private long _m_lEmailSendTime;
    private long _m_lEmailInvalidTime;
    private string[] _m_lKeyFormatInfo;
    private bool _m_bEmailRewardGet;
    private List<ItemData> _m_lUniformIDs;
    private bool _m_bIsRewardEmail;

    public LANRARIAEmailInfo(long _emailID, string _EmailTitle, string _senderName, long _emailState, long _emailSendTime,long _emailRewardGetTime,bool _isRewardMail,long _emailInvalidTime)
    {
        _m_lEmailID = _emailID;
        _m_sEmailTitle = _EmailTitle;
        _m_sSenderName = _senderName;
        // Any nonzero read time counts as read.
        _m_eEmailState = _emailState == 0 ? WCGEmailState.UNREAD : WCGEmailState.READ;
        _m_lEmailSendTime = _emailSendTime;
        // Any nonzero pick-up time means the attachment was already collected.
        _m_bEmailRewardGet = _emailRewardGetTime == 0 ? false :true;
        _m_bIsRewardEmail = _isRewardMail;
        _m_lEmailInvalidTime = _emailInvalidTime;
    }

    public long EmailID
    {
        get { return _m_lEmailID; }
    }
    public string EmailInfoKey
    {
        get { return _m_sEmailInfoKey; }
        set { _m_sEmailInfoKey = value; }
    }
    public WCGEmailState EmailState
    {
        set { _m_eEmailState = value; }
        get { return _m_eEmailState; }
    }
    public long EmailSendTime
    {
        get { return _m_lEmailSendTime; }
    }
    public string[] KeyFormatInfo
    {
        get { return _m_lKeyFormatInfo; }
        // The setter stores translated strings, so the getter returns text already passed through
        // getLanguage, not the raw keys.
        set { _translateEmailKey(value); }
    }
    public bool EmailRewardGet
    {
        get { return _m_bEmailRewardGet; }
        set { _m_bEmailRewardGet = value; }
    }
    public string EmailTitle
    {
        get { return _m_sEmailTitle; }
    }
    public string SenderName
    {
        get { return _m_sSenderName; }
    }
    public long EmailInvalidTime
    {
        get { return _m_lEmailInvalidTime; }
    }
    public List<ItemData> UniformIDS
    {
        get { return _m_lUniformIDs; }
        set { _m_lUniformIDs = value; }
    }
    public bool IsRewardEmail
    {
        get { return _m_bIsRewardEmail; }
    }

    private void _translateEmailKey(string[] _strList)
    {
        // A null array keeps the previous value, so KeyFormatInfo stays null until details arrive.
        if(_strList == null)return;
        _m_lKeyFormatInfo = new string[_strList.Length];

        for(int i = 0 ; i < _strList.Length; ++i)
        {
            _m_lKeyFormatInfo[i] = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_strList[i]);
        }
    }

    /// <summary>
    /// Equal state and send time return 0, so List.Sort may leave such mails in any order.
    /// </summary>
    public int CompareTo(LANRARIAEmailInfo other)
    {
        if(EmailState == other.EmailState)
        {
            if(EmailSendTime > other.EmailSendTime)
            {
                return -1;
            }
            else if(EmailSendTime == other.EmailSendTime)
            {
                return 0;
            }
            else
                return 1;
        }
        else
        {
            return EmailState == WCGEmailState.UNREAD ? -1 : 1;
        }
    }
}

/// <summary>
/// Local mailbox mirror; it also keeps a running unread count that callers must keep in step with
/// the list.
/// </summary>
public class LANRARIAEmailMgr : WCGSingleton<LANRARIAEmailMgr>
{
    private List<LANRARIAEmailInfo> _m_lEmailInfoList;
    private Action<long> _m_aRemoveEmailAction;
    private Action<int, LANRARIAEmailInfo> _m_aUpdateEmailAction;
    private Action<long> _m_aEmailReadAction;
    private Action<LANRARIAEmailInfo> _m_aEmailRewardGetAction;
    private Action<int> _m_aUnReadMailRemindAction;
    private int _m_iNotReadEmailNum;
    private LANRARIAEmailInfo _m_eiEmailInfo;

    public LANRARIAEmailMgr()
    {
        _m_lEmailInfoList = new List<LANRARIAEmailInfo>();
        _m_aRemoveEmailAction = null;
        _m_aUpdateEmailAction = null;
        _m_aEmailReadAction = null;
        _m_aEmailRewardGetAction = null;
        _m_aUnReadMailRemindAction = null;
    }

    public Action<long> RemoveEmailAction
    {
        set { _m_aRemoveEmailAction = value; }
        get { return _m_aRemoveEmailAction; }
    }
    public Action<int, LANRARIAEmailInfo> UpdateEmailAction
    {
        set { _m_aUpdateEmailAction = value; }
        get { return _m_aUpdateEmailAction; }
    }
    public Action<long> EmailReadAction
    {
        set { _m_aEmailReadAction = value; }
        get { return _m_aEmailReadAction; }
    }
    public Action<LANRARIAEmailInfo> EmailRewardGetAction
    {
        set { _m_aEmailRewardGetAction = value; }
        get { return _m_aEmailRewardGetAction; }
    }
    public Action<int> UnReadMailRemindAction
    {
        set { _m_aUnReadMailRemindAction = value; }
        get { return _m_aUnReadMailRemindAction; }
    }
    public List<LANRARIAEmailInfo> EmailInfo
    {
        get { return _m_lEmailInfoList; }
    }
    public int NotReadEmailNum
    {
        get { return _m_iNotReadEmailNum; }
    }

    public void addNewEmail(Common.ZALSALIO_MailBrief _mailBriefInfo)
    {
        if(_m_lEmailInfoList == null || _mailBriefInfo == null)return;
        // A mail id already held is ignored, so repeated briefs neither duplicate the entry nor
        // raise the unread count.
        if(_checkRepeatEmail(_mailBriefInfo.getSId()))return;
        _m_eiEmailInfo = new LANRARIAEmailInfo(_mailBriefInfo.getSId(),
                                        _mailBriefInfo.getTitle(),
                                        _mailBriefInfo.getSenderName(),
                                        _mailBriefInfo.getReadTime(),
                                        _mailBriefInfo.getCreateTime(),
                                        _mailBriefInfo.getPickUpTime(),
                                        _mailBriefInfo.getIsReward(),
                                        _mailBriefInfo.getExpireTime());
        _m_lEmailInfoList.Add(_m_eiEmailInfo);
        // Sorting happens before the unread check so the update callback receives the mail's final
        // index.
        _sortEmailInfo(_m_eiEmailInfo);
        if(_m_eiEmailInfo.EmailState == WCGEmailState.UNREAD)
        {
            _m_iNotReadEmailNum++;
            if(_m_aUnReadMailRemindAction != null)_m_aUnReadMailRemindAction(_m_iNotReadEmailNum);
        }
    }

    private void _sortEmailInfo(LANRARIAEmailInfo _emailInfo)
    {
        if(_m_lEmailInfoList == null)return;
        _m_lEmailInfoList.Sort();
        if(_m_aUpdateEmailAction != null)_m_aUpdateEmailAction(_m_lEmailInfoList.IndexOf(_emailInfo), _emailInfo);
    }

    private bool _checkRepeatEmail(long _id)
    {
        if(_m_lEmailInfoList == null)return true;
        for(int i = 0 ; i < _m_lEmailInfoList.Count ; ++i)
        {
            // This loop overwrites the shared field, so it is called before the new mail is
            // assigned to that field.
            _m_eiEmailInfo = _m_lEmailInfoList[i];
            if(_m_eiEmailInfo == null)continue;
            if(_m_eiEmailInfo.EmailID == _id)return true;
        }
        return false;
    }

    public bool removeEmail(long _emailID)
    {
        LANRARIAEmailInfo _emailInfo = _getEmailInfo(_emailID);
        if(_emailInfo == null) return false;
        // The unread count is not changed here; callers adjust it themselves.
        _m_lEmailInfoList.Remove(_emailInfo);
        if(_m_aRemoveEmailAction != null) _m_aRemoveEmailAction(_emailID);

        return true;
    }

    public void removeEmailWithList(List<long> _emailIdList)
    {
        if(_emailIdList == null || _emailIdList.Count == 0)return;
        for(int i = 0 ; i < _emailIdList.Count ; ++i)
        {
            removeEmail(_emailIdList[i]);
        }
    }

    /// <summary>
    /// 请求读取邮件详情
    /// </summary>
    /// <param name="_emailID"></param>
    public void readEmail(long _emailID)
    {
        LANRARIAEmailInfo _emailInfo = _getEmailInfo(_emailID);
        if(_emailInfo == null)return;

        // Details are fetched from the server only once; once the format params are filled the
        // mail is shown locally.
        if(_emailInfo.KeyFormatInfo == null || _emailInfo.KeyFormatInfo.Length == 0)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_006_MaiOp.make_002_ReqReadMail(_emailID));
        }
        else
        {
            WCGGGUIWndEmail.instance.showEmail(_emailInfo);
        }
    }

    /// <summary>
    /// 设置邮件已读
    /// </summary>
    /// <param name="_mailDetailInfo"></param>
    public void setEmailRead(Common.ZALSALIO_MailDetails _mailDetailInfo)
    {
        LANRARIAEmailInfo _emailInfo = _getEmailInfo(_mailDetailInfo.getSId());
        if(_emailInfo == null)return;

        // Decrements only on the first read, so a repeated detail message does not lower the count
        // twice.
        if(_emailInfo.EmailState != WCGEmailState.READ)
        {
            _m_iNotReadEmailNum--;
        }

        _emailInfo.EmailState = WCGEmailState.READ;
        _emailInfo.EmailInfoKey = _mailDetailInfo.getContent();
        // Assigning through the property translates each param before storing it.
        _emailInfo.KeyFormatInfo = _mailDetailInfo.getContentParams().ToArray();
        if (_mailDetailInfo.getUniformPack() != null)
        {
            _emailInfo.UniformIDS = new List<ItemData>();
            ZALSALIO_UniformItem _uniformItem = null;
            for (int i = 0; i < _mailDetailInfo.getUniformPack().getItems().Count; i++)
            {
                _uniformItem = _mailDetailInfo.getUniformPack().getItems()[i];
                _emailInfo.UniformIDS.Add(new ItemData(_uniformItem.getUniformId(), _uniformItem.getCount()));
            }
        }
        if(_m_aEmailReadAction != null)_m_aEmailReadAction(_emailInfo.EmailID);
        if(_m_aUnReadMailRemindAction != null)_m_aUnReadMailRemindAction(_m_iNotReadEmailNum);
        // The mail is re-sorted after turning read, since read mails sort after unread ones.
        _sortEmailInfo(_emailInfo);

        WCGGGUIWndEmail.instance.showEmail(_emailInfo);
    }

    /// <summary>
    /// 是否可以领取附件
    /// </summary>
    /// <param name="_emailInfo"></param>
    /// <returns></returns>
    private bool _checkGetRewardEnable(LANRARIAEmailInfo _emailInfo)
    {
        if(_emailInfo == null)return false;
        return !_emailInfo.EmailRewardGet && _emailInfo.IsRewardEmail;
    }

    /// <summary>
    /// 是否可以删除邮件
    /// </summary>
    /// <param name="_emailInfo"></param>
    /// <returns></returns>
    private bool _checkDelEmailEnable(LANRARIAEmailInfo _emailInfo)
    {
        if(_emailInfo == null) return false;
        // Unread mails and reward mails with uncollected attachments cannot be deleted.
        if((!_emailInfo.EmailRewardGet && _emailInfo.IsRewardEmail) || _emailInfo.EmailState == WCGEmailState.UNREAD)return false;
        return true;
    }

    /// <summary>
    /// 请求删除邮件
    /// </summary>
    /// <param name="_emailID"></param>
    public void delEmail(long _emailID)
    {
        if(_checkDelEmailEnable(_getEmailInfo(_emailID)))
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_006_MaiOp.make_005_ReqDelMail(_emailID));
        }
        else
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Can_not_delete_email"));
        }
    }

    /// <summary>
    /// 请求快速删除邮件
    /// </summary>
    public void quickDelEmail()
    {
        if(_m_lEmailInfoList == null)return;
        // The quick-delete request is sent once if at least one mail is deletable; the server
        // decides which to remove.
        for(int i = 0 ; i < _m_lEmailInfoList.Count ; ++i)
        {
            if(_checkDelEmailEnable(_m_lEmailInfoList[i]))
            {
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_006_MaiOp.make_006_ReqQuickDelMai());
                return;
            }
        }

        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*have_not_email_to_detail"));
    }

    /// <summary>
    /// 请求获取邮件附件
    /// </summary>
    /// <param name="_emailID"></param>
    public void getReward(long _emailID)
    {
        LANRARIAEmailInfo _emailInfo = _getEmailInfo(_emailID);

        if(_emailInfo == null)return;

        if(_checkGetRewardEnable(_emailInfo))
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_006_MaiOp.make_003_ReqPickUpMail(_emailID));
        }
    }

    /// <summary>
    /// 请求快速获取全部邮件附件
    /// </summary>
    public void getAllReward()
    {
        if(_m_lEmailInfoList == null)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*tip_norewards"));
            return;
        }

        for(int i = 0 ; i < _m_lEmailInfoList.Count ; ++i)
        {
            _m_eiEmailInfo = _m_lEmailInfoList[i];
            if(_m_eiEmailInfo == null) continue;
            if(!_m_eiEmailInfo.IsRewardEmail)continue;
            // An unread reward mail also triggers the request even if its reward is flagged
            // collected.
            if(_m_eiEmailInfo.EmailState == WCGEmailState.UNREAD || !_m_eiEmailInfo.EmailRewardGet)
            {
                WCGGSClientListener.sendMsgByLog(WCGGSWriter_006_MaiOp.make_004_ReqQuickPickUpMail());
                return;
            }
        }

        WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*tip_norewards"));
    }

    public void getAllRewardResult(List<long> _mailRewardIdList)
    {
        if(_mailRewardIdList == null)return;
        // Assumes every mail in the result was unread; the count can go below zero if some were
        // already read.
        _m_iNotReadEmailNum -= _mailRewardIdList.Count;
        removeEmailWithList(_mailRewardIdList);
        if(_m_aUnReadMailRemindAction != null)_m_aUnReadMailRemindAction(_m_iNotReadEmailNum);
    }

    /// <summary>
    /// 领取邮件附件成功
    /// </summary>
    /// <param name="_mailID"></param>
    public void getRewardResult(long _mailID)
    {
        
        LANRARIAEmailInfo _emailInfo = _getEmailInfo(_mailID);

        if(_emailInfo == null)return;
        // The flag is set before the callback so listeners see the collected state; the mail is
        // then removed from the list.
        _emailInfo.EmailRewardGet = true;
        if(_m_aEmailRewardGetAction != null) _m_aEmailRewardGetAction(_emailInfo);
        removeEmail(_mailID);

        
    }

    private LANRARIAEmailInfo _getEmailInfo(long _emailID)
    {
        if(_m_lEmailInfoList == null)return null;
        for(int i = 0 ; i < _m_lEmailInfoList.Count ; ++i)
        {
            _m_eiEmailInfo = _m_lEmailInfoList[i];
            if(_m_eiEmailInfo == null)continue;
            if(_m_eiEmailInfo.EmailID == _emailID)
            {
                return _m_eiEmailInfo;
            }
        }
        return null;
    }

    public void clear()
    {
        if(_m_lEmailInfoList != null)
            _m_lEmailInfoList.Clear();
        _m_iNotReadEmailNum = 0;
    }
}
